/*
 * Declares LeaderBoardConfig in Root, with no members.
 */
namespace Root
{
	public class LeaderBoardConfig
	{
	}
}
