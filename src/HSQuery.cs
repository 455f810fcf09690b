/*
 * Runs an external program without a window, with its standard streams redirected. shell waits for
 * the program to finish and returns everything it wrote to standard output; SetupHS uses this to
 * read the network tool's report.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using System.Diagnostics;

[Serializable]
public class HSQuery : MonoBehaviour
{
	public static Process shellp(string filename, string arguments)
	{
		Process MyProc = new Process();
		MyProc.StartInfo.Arguments = arguments;
		MyProc.StartInfo.CreateNoWindow = true;
		MyProc.StartInfo.UseShellExecute = false;
		MyProc.StartInfo.RedirectStandardOutput = true;
		MyProc.StartInfo.RedirectStandardInput = true;
		MyProc.StartInfo.RedirectStandardError = true;
		MyProc.StartInfo.FileName = filename;
		MyProc.Start();
		return MyProc;
	}

	public static string shell(string filename, string arguments)
	{
		Process MyProc = HSQuery.shellp(filename, arguments);
		// Reading all of the output before WaitForExit keeps the child from stalling on a full
		// output pipe.
		string MyOutput = MyProc.StandardOutput.ReadToEnd();
		MyProc.WaitForExit();
		return MyOutput;
	}

	public virtual void Main()
	{
	}
}
