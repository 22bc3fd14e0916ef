using UnityEngine;

public class GameStatsScript {

	public static int ownTeamGoals=0; // own team goals/score for the match
	public static int otherTeamGoals;// opponent team goals/score for the match

	public static int ownTeamAttacks;
	public static int otherTeamAttacks;
	
	public static int ownTeamCorner;
	public static int otherTeamCorner;

	public static int ownTeamPasses;
	public static int otherTeamPasses;

	public static void resetStatsData() {

		ownTeamGoals=0;
		otherTeamGoals=0;
		ownTeamAttacks=0;
		otherTeamAttacks=0;
		ownTeamCorner=0;
		otherTeamCorner=0;
		ownTeamPasses=0;
		otherTeamPasses=0;

	}
}
