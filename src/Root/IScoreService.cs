/*
 * Keeps a best high score and a best low score per leaderboard id, with separate calls to read,
 * set and submit each.
 */
namespace Root
{
	public interface IScoreService
	{
		int GetBestHighScore(string leaderBoardID);

		int GetBestLowScore(string leaderBoardID);

		void SetNewBestHighScore(int score, string leaderBoardID);

		void SetNewBestLowScore(int score, string leaderBoardID);

		void SubmitBestHighScore(string leaderBoardID);

		void SubmitBestLowScore(string leaderBoardID);
	}
}
