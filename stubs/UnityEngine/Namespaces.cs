// Stand-in for the Unity engine: namespaces the game imports.
namespace UnityEngine { }
