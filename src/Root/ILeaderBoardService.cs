/*
 * Leaderboard contract: connect with configured boards, read a score with a fallback default,
 * submit scores and show the board.
 */
namespace Root
{
	public interface ILeaderBoardService
	{
        void ConnectService(LeaderBoardConfig[] leaderBoardIDs);

		int GetPlayerScore(string leaderBoardID, int defaultValue);

		void SubmitPlayerScore(string leaderBoardID, int value);

		void ShowLeaderBoard();
	}
}
