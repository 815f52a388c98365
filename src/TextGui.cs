/*
 * Keeps an editable on-screen text log of the car's position and rotation, and spawns a gate
 * prefab at the car's pose each time updateGUI adds an entry.
 */
using System;
using UnityEngine;

[Serializable]
public class TextGui : MonoBehaviour
{
	public string stringToEdit;

	public Transform car;

	public Transform prefabGATE;

	public TextGui()
	{
		stringToEdit = "Dots:";
	}

	public virtual void OnGUI()
	{
		// GUI.TextArea returns the edited text, so assigning it back keeps typed changes; input is
		// capped at 5000 characters.
		stringToEdit = GUI.TextArea(new Rect((float)10, (float)120, (float)400, (float)250), stringToEdit, 5000);
	}

	public virtual void Update()
	{
	}

	public virtual void updateGUI()
	{
		stringToEdit = stringToEdit + "\n" + car.position + "#" + car.rotation;
		createGate();
	}

	public virtual void createGate()
	{
		UnityEngine.Object.Instantiate(prefabGATE, car.transform.position, car.transform.rotation);
	}
}
