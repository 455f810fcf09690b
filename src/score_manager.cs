/*
 * Runs the scores screen. Awake turns the game mode into a board filter stored in GameManager and
 * PlayerPrefs. Start then posts the local scores, fetches and draws the top ten, and fetches
 * ranks, pausing about ten seconds after each step. The top-ten fetch replaces
 * linked_high_scores_ls.high_scores, and WhichScores builds the query used by both fetches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class score_manager : MonoBehaviour
{
	private float tm;

	public Transform HighScores;

	public Transform Ranks;

	public Transform lastscore;

	public virtual void Awake()
	{
		// "timed" maps to 1 and any other mode to 0; the value travels to the server as gm.
		if (GameManager.gameMode == "timed")
		{
			GameManager.filterGS = 1;
			PlayerPrefs.SetInt("filterGS", 1);
		}
		else
		{
			GameManager.filterGS = 0;
			PlayerPrefs.SetInt("filterGS", 0);
		}
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(1f);
		yield return StartCoroutine(PostScores());
		// The wait adds up fixedDeltaTime until it reaches 10 seconds; at 0.02 that is 500 waits.
		for (tm = 0f; tm < 10; tm += Time.fixedDeltaTime)
		{
			yield return new WaitForSeconds(Time.fixedDeltaTime);
		}
		yield return StartCoroutine(GettingScores());
		for (tm = 0f; tm < 10; tm += Time.fixedDeltaTime)
		{
			yield return new WaitForSeconds(Time.fixedDeltaTime);
		}
		yield return StartCoroutine(GettingRanks());
		for (tm = 0f; tm < 10; tm += Time.fixedDeltaTime)
		{
			yield return new WaitForSeconds(Time.fixedDeltaTime);
		}
	}

	public virtual IEnumerator PostScores()
	{
		Debug.Log("Posting Scores");
		// Sends the stored high-score string and the user id, both URL-escaped, together with
		// filterGS and sequence. The reply is only logged.
		string post_url = "http://games.example/stuntmania/register_score_10.asp?hs=" + WWW.EscapeURL(linked_high_scores_ls.high_scores) + "&u=" + WWW.EscapeURL(PlayerPrefs.GetString("userid")) + "&gm=" + GameManager.filterGS + "&sequence=" + GameManager.sequence;
		Debug.Log(post_url);
		WWW www = new WWW(post_url);
		yield return www;
		Debug.Log("post: " + www.text);
	}

	public virtual IEnumerator GettingScores()
	{
		Debug.Log("Getting Scores");
		string url = WhichScores();
		Debug.Log(url);
		WWW www = new WWW(url);
		yield return www;
		Debug.Log("HH " + www.text);
		// Rows are separated by '|' and fields by ':' in the order name, score, id, so
		// "Ann:500:7|Bob:400:9|" yields two rows.
		string[] tmparray = www.text.Split('|');
		string[] tmparray1 = null;
		int[] scores = new int[10];
		string[] scores_name = new string[10];
		int[] scores_id = new int[10];
		int i = 0;
		string exportdata = "";
		// A board may hold fewer than ten rows, and the reply ends with an empty piece; reading stops at the
		// first piece that is not a whole row.
		while (i < 10 && i < tmparray.Length && tmparray[i].Split(':').Length > 2)
		{
			tmparray1 = tmparray[i].Split(':');
			scores_name[i] = tmparray1[0];
			scores[i] = int.Parse(tmparray1[1]);
			// Each row is rebuilt as ":name:score:id|", adding a leading colon that the reply does
			// not have.
			exportdata += ":" + tmparray1[0] + ":";
			exportdata += tmparray1[1] + ":";
			if (tmparray1[2] != null)
			{
				scores_id[i] = int.Parse(tmparray1[2]);
			}
			else
			{
				scores_id[i] = 0;
			}

			exportdata += tmparray1[2] + "|";
			i++;
		}
		linked_high_scores_ls.high_scores = exportdata;
		tmparray1 = null;
		string tempString = "";
		string tempString2 = "";
		i = 0;
		int j = 0;
		int k = 0;
		// The loop always writes ten lines. Rows that were not read keep a null name and a zero
		// score, so with three rows, lines four to ten show only "0".
		do
		{
			tempString += "\n";
			tempString2 += "\n";
			if (GameManager.filterHS == 1)
			{
				Debug.Log(PlayerPrefs.GetString("userid") + ":" + scores_id[i] + ":" + PlayerPrefs.GetInt("all_clean_grabs", 0) + ":" + PlayerPrefs.GetInt("all_clean_spins", 0));
				// Compares the stored user id with "id:grabs:spins", built from this row's id and
				// the two stored counts. A match is drawn with white colour markup.
				if (PlayerPrefs.GetString("userid") == scores_id[i] + ":" + PlayerPrefs.GetInt("all_clean_grabs", 0) + ":" + PlayerPrefs.GetInt("all_clean_spins", 0))
				{
					tempString += scores_name[i];
					tempString += "<color=#FFFFFF>" + scores[i] + "</color>" + "<color=#FFFFFF>" + PlayerPrefs.GetInt("all_clean_grabs", 0) + "</color>" + "<color=#FFFFFF>" + PlayerPrefs.GetInt("all_clean_spins", 0) + "</color>";
					tempString2 += " ";
				}
				else
				{
					tempString += scores_name[i];
					// The score and both counts are joined without separators, so 500, 3 and 12
					// display as "500312".
					tempString += "" + scores[i] + PlayerPrefs.GetInt("all_clean_grabs", 0) + PlayerPrefs.GetInt("all_clean_spins", 0);
					tempString2 += " ";
				}

			}
			else
			{
				tempString += scores_name[i];
				tempString += scores[i];
				tempString2 += " ";
			}

			// Adds one copy of the HighScores object per line, offset in x by i + j + 2k. Because
			// j and k always equal i, the offsets are 4i: 0, 4, 8 … 36.
			Instantiate(HighScores.gameObject, new Vector3(HighScores.transform.position.x + (i + j + k * 2), HighScores.transform.position.y, HighScores.transform.position.z), Quaternion.identity);
			j++;
			k++;
		}while (++i < 10);
		HighScores.guiText.text = tempString;
	}

	/// <summary>
	/// Both fetches use this URL; a nonzero filterHS adds the URL-escaped user id to the query.
	/// </summary>
	public virtual string WhichScores()
	{
		if (GameManager.filterHS != 0)
		{
			return "http://games.example/stuntmania/get_score_10.asp?gm=" + GameManager.filterGS + "&userid=" + WWW.EscapeURL(PlayerPrefs.GetString("userid"));
		}
		else
		{
			return "http://games.example/stuntmania/get_score_10.asp?gm=" + GameManager.filterGS;
		}
	}

	public virtual IEnumerator GettingRanks()
	{
		Debug.Log("Getting Ranks");
		string url = WhichScores();
		Debug.Log(url);
		// The default rank column is 1 to 10, which is kept when filterHS is 0.
		string tempString = "1\n2\n3\n4\n5\n6\n7\n8\n9\n10";
		string tempString2 = "1\n2\n3\n4\n5\n6\n7\n8\n9\n10";
		WWW www = new WWW(url);
		yield return www;
		Debug.Log("XX " + www.text);
		if (GameManager.filterHS != 0)
		{
			// The first reply is not parsed; its raw text is escaped and sent as hs in the second
			// query.
			url = "http://games.example/stuntmania/get_allscore_10.asp?u=" + WWW.EscapeURL(PlayerPrefs.GetString("userid")) + "&gm=" + linked_high_scores_ls.gameMode + "&hs=" + WWW.EscapeURL(www.text) + "&s=";
			Debug.Log(url);
			www = new WWW(url);
			yield return www;
			Debug.Log("YY " + www.text);
			string[] tmparray = www.text.Split('|');
			string[] tmparray1 = null;
			int[] ranks = new int[10];
			int i = 0;
			// The player's rows take the place of the fixed numbers, one a line, as many as the reply holds.
			tempString = tempString2 = "";
			// A rank row needs at least four fields: rank first, user id second, and the value to
			// display in the fourth.
			while (i < 10 && i < tmparray.Length && tmparray[i].Split(':').Length > 3)
			{
				tmparray1 = tmparray[i].Split(':');
				ranks[i] = int.Parse(tmparray1[0]);
				if (PlayerPrefs.GetString("userid") == tmparray1[1])
				{
					tempString += "<color=#FFFFFF>" + ranks[i] + "</color>" + "\n";
					tempString2 += "<color=#FFFFFF>" + tmparray1[3] + "</color>" + "\n";
				}
				else
				{
					tempString += ranks[i] + "\n";
					tempString2 += tmparray1[3] + "\n";
				}

				i++;
			}
			tmparray1 = null;
		}

		Debug.Log(tempString);
		Debug.Log("ZZ " + www.text);
		// The column shows tempString2: the numbers 1 to 10 when filterHS is 0, otherwise each
		// row's fourth field, with the player's own row in white.
		Ranks.guiText.text = tempString2;
		lastscore.renderer.material.color = new Color(1.0f, 0f, 0f, 1.0f);
		lastscore.guiText.text = GameManager.last_name;
		// Moves the red last-score label to GameManager.last_x and last_y and keeps its current z.
		lastscore.gameObject.transform.position = new Vector3(GameManager.last_x, GameManager.last_y, lastscore.gameObject.transform.position.z);
	}

	public virtual void Main()
	{
	}

	public score_manager()
	{
		tm = 0f;
	}
}
