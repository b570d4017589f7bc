// Stand-in for the phone's photo gallery plug-in (ScreenshotManager): there is no renderer, so it
// saves a blank placeholder picture in the host's pictures folder.
using System;
using System.IO;
using UnityEngine;

public static class ScreenshotManager {
	/// <summary>
	/// A 1 by 1 white PNG.
	/// </summary>
	static readonly byte[] BlankPng = Convert.FromBase64String(
		"iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAIAAACQd1PeAAAADElEQVR4nGP4//8/AAX+Av4N70a4AAAAAElFTkSuQmCC");

	public static void SaveScreenshot(string fileName, string albumName) {
		foreach (char c in Path.GetInvalidFileNameChars()) { fileName = fileName.Replace(c, '_'); }
		string folder = Path.Combine(Host.PicturesFolder, albumName);
		Directory.CreateDirectory(folder);
		string path = Path.Combine(folder, fileName + ".png");
		File.WriteAllBytes(path, BlankPng);
		Debug.Log("Screenshot saved to " + path);
	}
}
