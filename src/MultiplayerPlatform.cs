/*
 * A lazily created singleton, not a component, that hands activation and sign-in on to
 * PlayGamesPlatform, passing the callback and silent flag unchanged.
 */
using System;
using GooglePlayGames;

public class MultiplayerPlatform
{
	static MultiplayerPlatform instance;

	public static MultiplayerPlatform Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new MultiplayerPlatform();
			}
			return instance;
		}
	}

	public void InitializeInstance()
	{
		PlayGamesPlatform.Activate();
	}

	public void Authenticate(Action<bool> callback, bool silent)
	{
		PlayGamesPlatform.Instance.Authenticate(callback, silent);
	}
}
