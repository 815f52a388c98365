/*
 * Builds the level-select grid from the "BtContainer" prefab: three pages of ten buttons that
 * cover levels 1 to 30. Each button shows its lock, star texture, number and score, read from
 * GameManager.level and GameManager.score by level index.
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class MenuCreator : MonoBehaviour
{
	public virtual void Start()
	{
		// Each page is 5 columns by 2 rows, placed 90 units apart on x (-30, 60, 150), with level
		// offsets 0, 10 and 20.
		createGridMenu(14f, 20f, 5f, 10f, -30f, 21f, 0f);
		createGridMenu(14f, 20f, 5f, 10f, 60f, 21f, 10f);
		createGridMenu(14f, 20f, 5f, 10f, 150f, 21f, 20f);
	}

	public virtual void Update()
	{
	}

	public virtual void createGridMenu(float largeurBT, float hauteurBT, float nbCol, float nbBt, float bx, float by, float page)
	{
		int columns = (int)nbCol;
		for (int index = 0; index < nbBt; index++)
		{
			// Integer division picks the row; on the first page, index 7 gives column 2 and row 1,
			// so x = -30 + 14*2 = -2 and y = 21 - 20*1 = 1.
			float posX = bx + largeurBT * (index % columns);
			float posY = by - hauteurBT * Mathf.RoundToInt(index / columns);
			GameObject container = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("BtContainer"), new Vector3(posX, posY, 0f), Quaternion.identity);
			// The level number is 1-based, so index 0 on page 20 gives level 21 and reads array
			// slot 20.
			double levelNumber = index + 1 + page;
			string text = levelNumber.ToString();
			// Naming the container after its level lets the path lookups below ("21/Locked", and
			// so on) find its children.
			container.name = text;
			TextMesh levelText = null;
			TextMesh scoreText = null;
			int i = 0;
			TextMesh[] texts = container.GetComponentsInChildren<TextMesh>();
			int count = texts.Length;
			while (i < count)
			{
				// A TextMesh whose name contains "A_LevelText" is the number label; any other
				// TextMesh becomes the score label, and the last one wins.
				if (texts[i].gameObject.name.Contains("A_LevelText"))
				{
					levelText = texts[i];
				}
				else
				{
					scoreText = texts[i];
				}
				i++;
			}
			GameObject lockedObject = GameObject.Find(text + "/Locked");
			// A level value above zero means unlocked: the lock is hidden and the number shown.
			// The same value picks the star texture, so 0 loads "stars_0".
			if (GameManager.level[(int)levelNumber - 1] > 0)
			{
				lockedObject.gameObject.SetActive(false);
				levelText.gameObject.SetActive(true);
			}
			else
			{
				levelText.gameObject.SetActive(false);
			}
			GameObject baseObject = GameObject.Find(text + "/BtBase");
			baseObject.name = text;
			GameObject starsObject = GameObject.Find(text + "/Stars");
			starsObject.renderer.material.mainTexture = Resources.Load("stars_" + GameManager.level[(int)levelNumber - 1]) as Texture;
			levelText.text = text;
			scoreText.text = GameManager.score[(int)levelNumber - 1].ToString();
		}
	}

	public virtual void Main()
	{
	}
}
