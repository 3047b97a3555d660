using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The game keeps its state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh install: no saved settings, ads not yet initiated, and the printed lines captured.
public abstract class GameTest
{
	readonly StringWriter output = new StringWriter();
	protected readonly Host host = new Host();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		typeof(AdsManager).GetField("isInit", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		AdsManager.isEnabled = true;
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Finished;
		Application.isPlaying = true;
	}

	// What was printed since the last call.
	protected string Printed()
	{
		var printed = output.ToString();
		output.GetStringBuilder().Clear();
		return printed;
	}
}
