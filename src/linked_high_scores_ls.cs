using System;

/// <summary>
/// The high-score list that score_manager fetched last and posts back, and the mode that its rank page asks
/// for.
/// </summary>
[Serializable]
public class linked_high_scores_ls
{
	public static string high_scores = "";

	/// <summary>
	/// The same mode that the other score pages get, so ranks come from the same table.
	/// </summary>
	public static int gameMode
	{
		get { return GameManager.filterGS; }
	}
}
