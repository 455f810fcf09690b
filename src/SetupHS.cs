using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SetupHS : MonoBehaviour
{
	public static object SetUpHS()
	{
		object setup_str = null;
		UnityScript.Lang.Array setup_data = new UnityScript.Lang.Array();
		object mac = null;
		object tmac = null;
		object tmac2 = null;
		bool fullscreen_mode;
		int res_height;
		int res_width;
		object FOUND_MAC;
		object new_mac = default;
		if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
		{
			setup_str = HSQuery.shell("ifconfig", "en0 ether");
			// The second output line is used. Trimming it and removing colons turns "ether
			// 00:11:22:33:44:55" into "ether 001122334455", and Substring(6) drops "ether " to
			// leave "001122334455".
			setup_data = ((UnityScript.Lang.Array)((System.Array)(setup_str.ToString().Split(char.Parse("\n")))));
			tmac = UnityScript.Lang.UnityRuntimeServices.Invoke(setup_data[1], "Trim", new object[]{}, typeof(UnityEngine.MonoBehaviour));
			tmac2 = UnityScript.Lang.UnityRuntimeServices.Invoke(tmac, "Replace", new object[]{":", ""}, typeof(UnityEngine.MonoBehaviour));
			mac = UnityScript.Lang.UnityRuntimeServices.Invoke(tmac2, "Substring", new object[]{6}, typeof(UnityEngine.MonoBehaviour));
			new_mac = mac;
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			// The fullscreen flag and resolution are read before the tool runs, so that fullscreen
			// can be set again at the same size afterwards.
			fullscreen_mode = UnityEngine.Screen.fullScreen;
			res_height = UnityEngine.Screen.height;
			res_width = UnityEngine.Screen.width;
			setup_str = HSQuery.shell("ipconfig", "/all");
			// Removing spaces, tabs and dots turns "Physical Address. . . : 00-11-22-33-44-55"
			// into "PhysicalAddress:00-11-22-33-44-55".
			tmac2 = UnityScript.Lang.UnityRuntimeServices.Invoke(setup_str, "Replace", new object[]{" ", ""}, typeof(UnityEngine.MonoBehaviour));
			tmac2 = UnityScript.Lang.UnityRuntimeServices.Invoke(tmac2, "Replace", new object[]{"\t", ""}, typeof(UnityEngine.MonoBehaviour));
			tmac2 = UnityScript.Lang.UnityRuntimeServices.Invoke(tmac2, "Replace", new object[]{".", ""}, typeof(UnityEngine.MonoBehaviour));
			mac = tmac2;
			FOUND_MAC = UnityScript.Lang.UnityRuntimeServices.Invoke(mac, "IndexOf", new object[]{"PhysicalAddress"}, typeof(UnityEngine.MonoBehaviour));
			// The 15 letters of "PhysicalAddress" plus the colon make 16, landing on the address.
			// The first match wins, so the first adapter listed supplies the value.
			FOUND_MAC = RuntimeServices.InvokeBinaryOperator("op_Addition", FOUND_MAC, 16);
			// The 17 characters are the dashed address; after the dashes are removed, 12 digits
			// remain.
			mac = UnityScript.Lang.UnityRuntimeServices.Invoke(mac, "Substring", new object[]{FOUND_MAC, 17}, typeof(UnityEngine.MonoBehaviour));
			mac = UnityScript.Lang.UnityRuntimeServices.Invoke(mac, "Replace", new object[]{"-", ""}, typeof(UnityEngine.MonoBehaviour));
			if (fullscreen_mode)
			{
				UnityEngine.Screen.SetResolution(res_width, res_height, true);
			}

			new_mac = mac;
		}
		else
		{
		}

		return new_mac;
	}

	public virtual void Main()
	{
	}
}
