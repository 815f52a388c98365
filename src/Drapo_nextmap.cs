/*
 * Holds a SceneToLoad name but does nothing on start or per frame.
 */
using System;
using UnityEngine;

[Serializable]
public class Drapo_nextmap : MonoBehaviour
{
	public string SceneToLoad;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
