// Stand-in for the Unity editor's namespace: SpriteCollectionMenu names it and uses nothing in it.
namespace UnityEditor
{
}
