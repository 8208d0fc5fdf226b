/*
 * Declares an empty internal class using editor and tk2d runtime namespaces.
 */
using UnityEngine;
using UnityEditor;
using tk2dRuntime;

internal class SpriteCollectionMenu
{
}
