using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Worldcup, fifa, tournament end match summary screen.
/// </summary>
public class wcEndMatchSummary : MonoBehaviour {

	//boolean variable true if player win the match
	private bool isPlayerWonMatch;

	//In-game UI, team1 name label
	public UILabel team1Label;

	//In-game UI, team2 name label
	public UILabel team2Label;

	//In-game UI, coins earn label
	public UILabel coinsEarn;

	//bonus label, set as reward/lose
	public UILabel bonusLabel;

	//In-game UI, team1 logo
	public UISprite team1Sprite;

	//In-game UI, team2 logo
	public UISprite team2Sprite;

	//next match button, enabled if player won the match
	public GameObject nextMatchButton;

	//mainmenu match button.
	public GameObject mainmenuButton;

	//restart Match Button
	public GameObject restartButton;

	//replay button
	public GameObject replayButton;

	/// <summary>
	/// Set the respective team sprite and label with respect to the winning and losing teams
	/// Set the different label attributes with respect to the match played and the match won
	/// </summary>
	void Start() {
		//send the game over event to the ad manager
		GameObject ui = GameObject.FindGameObjectWithTag("UI");

		if(ui != null) {
			AdConstants.currentState = AdConstants.States.OnGameOver;

			GameObject.FindGameObjectWithTag("UI").
			GetComponent<AdManager>().ChangeState();
		}

		//update the analytics for played match count
		GameConstants.recordAMatchComplete();

		//Check the winner team. Display respective label, label effect, label sprite
		if(GameConstants.winner == GameConstants.Winner.PLAYER) {

			isPlayerWonMatch = true;
			nextMatchButton.SetActive(true);
			bonusLabel.text = "reward";

			//save the successfully won team to decide the mainmenu buttion color at startup
			ControllerScript.winningTeam = ControllerScript.getTeamNameInt(ControllerScript.team1);

		} else {

			nextMatchButton.SetActive(false);
			ControllerScript.winningTeam = ControllerScript.getTeamNameInt(ControllerScript.team2);
			bonusLabel.text = "match loss";
		}
		GameConstants.wcSaveWinningTeam();
		bonusLabel.GetComponent<UILocalize>().key = bonusLabel.text;

		Localization.LoadAndSelect(Localization.language);

		//update the coins according to the match win and lose
		if(ControllerScript.matchDraw) {
			coinsEarn.text = GameConstants.coinsEarnWCMatchDraw.ToString();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsEarnWCMatchDraw;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarnWCMatchDraw);
		} else if(isPlayerWonMatch) {
			GameConstants.recordAMatchWon();

			coinsEarn.text = GameConstants.coinsEarnWCMatchWin.ToString ();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsEarnWCMatchWin;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarnWCMatchWin );
			GameObject.FindGameObjectWithTag("PlayerGymDialog").GetComponent<PlayerEfficiencyMenuListener>().updateCoins();
		} else {
			coinsEarn.text = GameConstants.coinsEarnWCMatchLose.ToString();
			coinsEarn.gameObject.GetComponent<NGUICountingLabelScript>().endingValue = GameConstants.coinsEarnWCMatchLose;
			GameConstants.updateCoins(GameConstants.getCoins() + GameConstants.coinsEarnWCMatchLose);
		}

		dispayStoreItemDialog();
		//advance the tournament match counters
		if(GameConstants.wcMatchNumber == GameConstants.wcTotalMatches) {
			if(GameModeManager.mode == GameModeManager.GameMode.WORLDCUP) {
				GameAnalyticsManager.SendCustomEvent("tournament:win");
			} else {
				GameConstants.wcknockoutMatch++;
				GameConstants.wcSavetournamentStaticVariablesValue(); 
				print("Saved: " + GameConstants.wcknockoutMatch);
			}
		} else {
			GameAnalyticsManager.SendCustomEvent("tournament:matchesplay:" + GameConstants.wcMatchNumber);
			GameConstants.wcMatchNumber++;
			GameConstants.wcSavetournamentStaticVariablesValue();
		}	

		
		if(GameConstants.wcknockoutMatch == 2 && GameConstants.winner == GameConstants.Winner.PLAYER) {
			Destroy(mainmenuButton);
			Destroy(restartButton);
		}

		ControllerScript.displayRateUsDialog();
	}

	//assign the tournament points with respect to the match results
	public void assigntournamentPoints() {
		if(ControllerScript.matchDraw) {
			for(int i = 0; i < 4; i++) {
				tournamentTeam WorldcupTeam = (tournamentTeam)GameConstants.wcPlayingTeams[i];
				if(GameConstants.tournamentOppenentTeam == WorldcupTeam.name || 
				   ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam) == WorldcupTeam.name) {
					WorldcupTeam.pointss += GameConstants.wcMatchDrawPoints;
					WorldcupTeam.draw++;
				}
			}
		}
		else if(isPlayerWonMatch) {
			for(int i = 0; i<4; i++) {
				tournamentTeam WorldcupTeam = (tournamentTeam)GameConstants.wcPlayingTeams[i];
				if(WorldcupTeam.name == ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam)) {
					WorldcupTeam.pointss += GameConstants.wcMatchWinPoints;
					if(GameConstants.winStatus == GameConstants.WinStatus.POINTS) {
						WorldcupTeam.pointss += GameConstants.wcMatchDrawPoints;
						WorldcupTeam.draw++;
					}
					WorldcupTeam.win++;
				}	else if(WorldcupTeam.name==GameConstants.tournamentOppenentTeam) {
					WorldcupTeam.pointss+=GameConstants.wcMatchLosePoints;
					WorldcupTeam.lose++;
				}
			}
		}else {
			for(int i = 0; i < 4; i++) {
				tournamentTeam WorldcupTeam=(tournamentTeam)GameConstants.wcPlayingTeams[i];
				if(WorldcupTeam.name == ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam)) {

					WorldcupTeam.pointss+=GameConstants.wcMatchLosePoints;
					WorldcupTeam.lose++;} else if(WorldcupTeam.name == GameConstants.tournamentOppenentTeam) {
					WorldcupTeam.pointss += GameConstants.wcMatchWinPoints;
					WorldcupTeam.win++;
					if(GameConstants.winStatus == GameConstants.WinStatus.POINTS) {
						WorldcupTeam.pointss+=GameConstants.wcMatchDrawPoints;
						WorldcupTeam.draw++;
					}
				}
			}
		}
	}

	//assign the mygroup teams (other than my playing team) tournament points
	private void assigntournamentPointsToMyGroupTeams() {

		int[] MyGroupMatchResults=new int[GameConstants.wcPlayingTeams.Count];

		for(int i=0;i<MyGroupMatchResults.Length;i=i+2)
		{

			switch(UnityEngine.Random.Range(0,3))
			{
			case 0:
				MyGroupMatchResults[i]=0;
				MyGroupMatchResults[i+1]=2;
				break;
			case 1:
				MyGroupMatchResults[i]=2;
				MyGroupMatchResults[i+1]=0;
				break;

			case 2:
				MyGroupMatchResults[i]=1; MyGroupMatchResults[i+1]=1;
				break;
			}
		}

		int count=0;
		for(int i=0 ; i<4; i++)
		{
			tournamentTeam WorldcupTeam=(tournamentTeam)GameConstants.wcPlayingTeams[i];
			if(WorldcupTeam.name==ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam) || WorldcupTeam.name==GameConstants.tournamentOppenentTeam)
			{
				continue;
			}
			switch(MyGroupMatchResults[count])
			{
			case 0 :WorldcupTeam.lose++;
				break;
			case 1 :WorldcupTeam.draw++;
				break;
			case 2 : WorldcupTeam.win++;
				break;
			}
			WorldcupTeam.pointss+=MyGroupMatchResults[count];
			count++;
		}
	}

	//assign the other groups team tournament points
	private void assigntournamentPointsToOtherTeams()
	{

		int[] otherMatchResults=new int[GameConstants.wcPlayingTeams.Count];
		for(int i=4;i<otherMatchResults.Length;i=i+4)
		{
			int outcome=UnityEngine.Random.Range(0,2);

			if(GameConstants.wcMatchNumber==1)
			{
				switch(outcome)
				{
				case 0:
					otherMatchResults[i]=0;
					otherMatchResults[i+1]=2;
					otherMatchResults[i+2]=0;
					otherMatchResults[i+3]=3;
					break;

				case 1:
					otherMatchResults[i]=2;
					otherMatchResults[i+1]=0;
					otherMatchResults[i+2]=0;
					otherMatchResults[i+3]=2;
					break;
				}
			}
			if(GameConstants.wcMatchNumber==2)
			{
				switch(outcome)
				{
				case 0:
					otherMatchResults[i]=0;
					otherMatchResults[i+1]=0;
					otherMatchResults[i+2]=3;
					otherMatchResults[i+3]=2;
					break;

				case 1:
					otherMatchResults[i]=0;
					otherMatchResults[i+1]=2;
					otherMatchResults[i+2]=2;
					otherMatchResults[i+3]=0;
					break;
				}

			}
			if(GameConstants.wcMatchNumber==3)
			{

				switch(outcome)
				{
				case 0:
					otherMatchResults[i]=0;otherMatchResults[i+1]=2;otherMatchResults[i+2]=0;otherMatchResults[i+3]=2;
					break;

				case 1:
					otherMatchResults[i]=0;otherMatchResults[i+1]=0;otherMatchResults[i+2]=2;otherMatchResults[i+3]=2;
					break;
				}

			}
		}
		int count=4;
		for(int k=4;k<GameConstants.wcPlayingTeams.Count;k++)
		{
			tournamentTeam  WorldcupTeam=(tournamentTeam)GameConstants.wcPlayingTeams[k];
			if(WorldcupTeam.name == ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam) || WorldcupTeam.name == GameConstants.tournamentOppenentTeam)
			{
				continue;
			}
			if(otherMatchResults[count]==3)
			{
				print ("dual ko points");
				WorldcupTeam.win++;
				WorldcupTeam.draw++;
			}
			else if(otherMatchResults[count]==0)
			{
				WorldcupTeam.lose++;
			}
			else if(otherMatchResults[count]==1)
			{
				WorldcupTeam.draw++;
			}
			else if ( otherMatchResults[count]==2)
			{
				WorldcupTeam.win++;
			}
			WorldcupTeam.pointss+=otherMatchResults[count];
			count++;
		}
	}



	//restart the match, as user spend the coins
	private void restartMatchForCoins()
	{
		ControllerScript.LoadGamePlayScene();
	}

	//restart match method, display alert dialog
	private void AlertDialogConfirmButtonClicked()
	{
		if(GameConstants.getCoins()>=GameConstants.coinsToRestartwcMatch)
		{
			Debug.Log("onclick Event recieved in button listener");
			GameConstants.updateCoins(GameConstants.getCoins()-GameConstants.coinsToRestartwcMatch);
			//   -1, to decrement the matchNumber, so this will update the worldcup menu properties, otherwise matchNumer will just increment
			//because in between GameManager just increament the matchNumber value. And if user just replay the worldcup match
			//then the resultant matchNumber will be wrong (increment + increment(again, once replayed)).      
		

			
			if(GameConstants.wcMatchNumber == GameConstants.wcTotalMatches && GameConstants.wcknockoutMatch > 0)
			{
				GameConstants.wcknockoutMatch--;
			}
			else
			{
			
				GameConstants.wcMatchNumber--;

			}

			GameConstants.wcSavetournamentStaticVariablesValue();
			AlertDialogManager.AlertDialogConfirmButtonClicked-=new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);

			restartMatchForCoins();
		}
		else
		{
			GameConstants.neededCoins=GameConstants.coinsToRestartwcMatch-GameConstants.getCoins();
			InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked+= new InsufficientAmountDialogListener.OnClickEvent(insufficientDialogConfirmButtonClicked);
			AlertDialogManager.AlertDialogConfirmButtonClicked-=new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
			InsufficientAmountDialogListener.descriptionText="InSufficient Coins";
			AlertDialogManager.enableCloseButton=true;
			Instantiate(Resources.Load("SubMenus/InsufficientAmoutDialog")as GameObject);
		}
	}

	private void insufficientDialogConfirmButtonClicked() {
		print("Event Count: ");
		InsufficientAmountDialogListener.AlertDialogConfirmButtonClicked-=new InsufficientAmountDialogListener.OnClickEvent(insufficientDialogConfirmButtonClicked);
	}

	//On restart the match, display the alert dialog component, to confirm
	public void restartButtonClicked()
	{
		AlertDialogManager.AlertDialogConfirmButtonClicked+=new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
		AlertDialogManager.descriptionText="restart match?";
		AlertDialogManager.enableCloseButton=true;
		AlertDialogManager.shouldShowCoinWidget=true;
		AlertDialogManager.coinText=""+GameConstants.coinsToRestartwcMatch;
		Instantiate(Resources.Load("SubMenus/AlertDialog")as GameObject);
	}

	/// <summary>
	/// Next match, will move user to remaining match. User stays at worldcup - fifa - tournament main menu
	/// </summary>
	public void nextMatchButtonClicked()
	{
		Time.timeScale = 1;
		if(GameConstants.wcknockoutMatch==0) {
			assigntournamentPoints();
			assigntournamentPointsToOtherTeams();
			assigntournamentPointsToMyGroupTeams();
		}
		
		MenuManager.state = MenuManager.MenuState.WORLDCUP_MENU;
		GameConstants.wcSavetournamentStaticVariablesValue();


		if(GameConstants.wcknockoutMatch == 2) {
			ControllerScript.LoadVictoryMenuScene();
		} else {
			ControllerScript.LoadMainMenuScene();
		}

		
		Destroy(transform.root.gameObject);
	}


	//tell friend method, once user click, it open tell to friend wallpost activity
	public void tellFriendButtonClicked()
	{

	}

	/// <summary>
	/// Quits the match. Update the tournament points and move to previous page.
	/// </summary>
	public void QuitMatchButtonClicked()
	{

		Time.timeScale = 1;
		if(GameConstants.wcknockoutMatch==0){
			assigntournamentPoints();
			assigntournamentPointsToOtherTeams();
			assigntournamentPointsToMyGroupTeams();
		}
		if(GameConstants.wcknockoutMatch == 2) {
			Instantiate(Resources.Load("SubMenus/wcFinalDialog")as GameObject);
			
			Destroy(transform.root.gameObject);
		} else {
			QuitTournament();
		}

	}

	private void dispayStoreItemDialog() {
	}

	/// <summary>
	/// Quits the tournament. Move the use to main menu , worldcup screen
	/// </summary>
	private void QuitTournament()
	{
		GameConstants.wcSavetournamentStaticVariablesValue();
		MenuManager.state=MenuManager.MenuState.WORLDCUP_MENU;

		ControllerScript.LoadMainMenuScene();
	}

	private void AlertDialogCancelButtonClicked()
	{
		MenuManager.state=MenuManager.MenuState.MAIN_MENU;
		GameConstants.wcSavetournamentStaticVariablesValue();
		ControllerScript.LoadMainMenuScene();
	}

	private void AlertDialogDeductCoinsConfirmButonClicked()
	{
	}

	private void AlertDialogDeductCoinsCancelButtonClicked()
	{
	}

	private void OnDestroy() {
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(AlertDialogConfirmButtonClicked);
		AlertDialogManager.AlertDialogConfirmButtonClicked -= new AlertDialogManager.OnClickEvent(AlertDialogDeductCoinsConfirmButonClicked);
	}

	private void FindWinner() {
		ArrayList tournamentFinalResults=TournamentWinners(GameConstants.wcPlayingTeams);
		if(tournamentFinalResults.Count == 1){
			tournamentTeam tournamentWinnerTeam = (tournamentTeam)tournamentFinalResults[0];
		} else {
			bool isMyteamWinner = false;
			string winnersString="Winners are ";
			for(int i=0;i<tournamentFinalResults.Count;i++){
				tournamentTeam tournamentWinnerTeam = (tournamentTeam)tournamentFinalResults[i];
				if(tournamentWinnerTeam.name == ControllerScript.getTeamNameInt(GameConstants.mySelectedTeam)) {
					isMyteamWinner = true;
				}
				winnersString=winnersString+tournamentWinnerTeam.name+"  ";
			}
		}
	}

	private ArrayList TournamentWinners(ArrayList tournamentPlayingTeams){
		ArrayList tiedTeams = new ArrayList();
		tournamentTeam HighestPointTeam = (tournamentTeam)tournamentPlayingTeams[tournamentPlayingTeams.Count - 1];
		tiedTeams.Add(HighestPointTeam);
		for(int i=0;i<tournamentPlayingTeams.Count-1;i++){
			tournamentTeam sameTeam=(tournamentTeam)tournamentPlayingTeams[i];
			if(HighestPointTeam.pointss==sameTeam.pointss){
				tiedTeams.Add(sameTeam);
			}else{
				break;
			}
		}
		return tiedTeams;
	}

	//This Methods shows Replay button(show last recording match)
	public void showRecording() {
		GameConstants.showRecording();
	}

	//worldcup teams daat sort class
	private class sortPlayerStatsSpeed : IComparer
	{
		int IComparer.Compare( System.Object a, System.Object b )
		{
			tournamentTeam c = (tournamentTeam)a;
			tournamentTeam d = (tournamentTeam)b;
			if(c.pointss > d.pointss) {
				return 1;
			} else if(c.pointss<d.pointss) {
				return -1;
			}
			return 0;
		}
	}
}
