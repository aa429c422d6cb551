// Stand-in for Unity's static classes that the scripts call: Input, Time, Screen, Random, Debug and
// Application. The host sets the input axes and the screen size.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		
		public static float GetAxisRaw(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}
	
	public static class Time
	{
		public static float deltaTime;
		
		public static float time
		{
			get { return (float)Loop.now; }
		}
	}
	
	public static class Screen
	{
		public static int width;
		public static int height;
	}
	
	public static class Random
	{
		private static readonly System.Random generator = new System.Random();
		
		public static float value
		{
			get { return (float)generator.NextDouble(); }
		}
		
		/// <summary>
		/// max is excluded.
		/// </summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}
	
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
	
	public static class Application
	{
		public static int targetFrameRate = -1;
		
		public static void LoadLevel(int index)
		{
			Loop.pendingLevel = index;
		}
		
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}
}
