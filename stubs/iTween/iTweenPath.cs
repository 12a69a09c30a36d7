// A small working replacement of the iTween path component, as PathController uses it: a path's points
// in order, registered under its GameObject's name when it awakes.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
	static readonly Dictionary<string, Vector3[]> paths = new Dictionary<string, Vector3[]>();

	public Vector3[] nodes;

	void Awake()
	{
		paths[name] = nodes;
	}

	public static Vector3[] GetPath(string requestedName)
	{
		return paths.TryGetValue(requestedName, out Vector3[] path) ? path : null;
	}
}
