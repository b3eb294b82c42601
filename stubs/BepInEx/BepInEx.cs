// Stand-in for BepInEx, the game's mod loader, which can't be had here: the plug-in attribute and
// base class (its Config), the config folder that the host sets, the synchronizing object and the log sources.
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using BepInEx.Configuration;
using UnityEngine;

namespace BepInEx
{
	[AttributeUsage(AttributeTargets.Class)]
	public class BepInPlugin : Attribute
	{
		public BepInPlugin(string GUID, string Name, string Version)
		{
			this.GUID = GUID;
		}

		public string GUID { get; }
	}

	public abstract class BaseUnityPlugin : MonoBehaviour
	{
		protected BaseUnityPlugin()
		{
			BepInPlugin info = GetType().GetCustomAttribute<BepInPlugin>()!;
			Config = new ConfigFile(Path.Combine(Paths.ConfigPath, info.GUID + ".cfg"));
		}

		public ConfigFile Config { get; }
	}

	public static class Paths
	{
		public static string ConfigPath { get; set; } = "";
	}

	public static class ThreadingHelper
	{
		/// <summary>The stand-in has no main thread to marshal onto: calls run where they are made.</summary>
		public static ISynchronizeInvoke SynchronizingObject { get; } = new InvokeHere();

		private class InvokeHere : ISynchronizeInvoke
		{
			public bool InvokeRequired => false;
			public IAsyncResult BeginInvoke(Delegate method, object[] args) => throw new NotSupportedException();
			public object EndInvoke(IAsyncResult result) => throw new NotSupportedException();
			public object Invoke(Delegate method, object[] args) => method.DynamicInvoke(args);
		}
	}
}

namespace BepInEx.Logging
{
	public static class Logger
	{
		public static ManualLogSource CreateLogSource(string sourceName) => new(sourceName);
	}

	public class ManualLogSource
	{
		private readonly string sourceName;

		public ManualLogSource(string sourceName) => this.sourceName = sourceName;

		public void LogDebug(object data) => Console.WriteLine($"[Debug  :{sourceName}] {data}");
		public void LogError(object data) => Console.WriteLine($"[Error  :{sourceName}] {data}");
	}
}
