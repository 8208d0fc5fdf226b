// Stand-in for 2D Toolkit's sprite and text components, with only what the game's scripts call:
// nothing is drawn, each keeps the text or sprite id it was given.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;
}

public class tk2dSpriteCollectionData : MonoBehaviour
{
}
