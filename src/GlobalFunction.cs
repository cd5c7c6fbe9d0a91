using UnityEngine;

public static class GlobalFunction
{
	/// <summary>
	/// Where the game keeps a file of its own on the device.
	/// </summary>
	public static string pathForDocumentsFile(string filename)
	{
		return System.IO.Path.Combine(Application.persistentDataPath, filename);
	}
}
