// Stand-in for the Kongregate web page that hosts the web player, and its sign-in and billing
// services: it prints what the game asks of it and answers by SendMessage, as the page's API does.
// Billing answers unpaid: a user has no bought items unless a test gives them.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public static class KongregatePage
{
	private static bool apiLoaded;
	private static string loginObject, loginMethod;
	private static string userId = "0", userName = "Guest";
	/// <summary>Bought item identifiers per user id; set by tests alone.</summary>
	public static readonly Dictionary<string, List<string>> itemsForTests = new Dictionary<string, List<string>>();

	private static string UserInfo() { return userId + "|" + userName + "|token" + userId; }

	public static void Eval(string script)
	{
		Engine.Output("[page] " + script);
		Match init = Regex.Match(script, @"initAPI\('([^']*)',\s*'([^']*)'\)");
		Match send = Regex.Match(script, @"SendMessage\('([^']*)',\s*'([^']*)'");
		if (init.Success)
		{
			apiLoaded = true;
			SendMessage(init.Groups[1].Value, init.Groups[2].Value, UserInfo());
		}
		else if (send.Success && script.Contains("addEventListener('login'"))
		{
			loginObject = send.Groups[1].Value;
			loginMethod = send.Groups[2].Value;
		}
		else if (send.Success && script.Contains("requestUserItemList"))
		{
			itemsForTests.TryGetValue(userId, out List<string> items);
			SendMessage(send.Groups[1].Value, send.Groups[2].Value, items == null ? "" : string.Join(",", items));
		}
	}

	public static void Call(string function, object[] args)
	{
		Engine.Output("[page] " + function + "(" + string.Join(", ", args) + ")");
	}

	/// <summary>A user signs in on the page; where the API is loaded, the game is told at once.</summary>
	public static void SignIn(string id, string name)
	{
		userId = id;
		userName = name;
		Engine.Output("[page] signed in " + name + " (" + id + ")");
		if (apiLoaded && loginObject != null) SendMessage(loginObject, loginMethod, UserInfo());
	}

	private static void SendMessage(string objectName, string method, string value)
	{
		GameObject go = GameObject.Find(objectName);
		if (go != null) go.SendMessage(method, value);
	}
}
