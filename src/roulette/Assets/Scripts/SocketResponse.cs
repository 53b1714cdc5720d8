using SocketIO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Routes socket events to the roulette scenes by event name and game name, and holds the last
/// parsed payload between events.
/// </summary>
public class SocketResponse : MonoBehaviour
{
	private string positionText;

	private int[] positionNumbers;



	private JSONObject data;
	private float RemaningTime;
	string numbers;
	string hot;
	string cold;

	private Coroutine joinCoroutine;



	private string winnerNumbers;
	private int ResultNumber;

	public void ResponseData(SocketIOEvent e)
	{




		// The "en" field names the event; Trim removes the quotes that JSONObject.ToString keeps
		// around string values.
		string eventData = e.data.GetField("en").ToString().Trim('"');
		print(eventData + " <== RESPONSE RECIEVED DATA ==> " + e.data?.ToString());
		// When an event has no "data" field, the handlers below reuse the payload from the
		// previous event.
		if(e.data.HasField("data"))
		{
			data = new JSONObject(e.data.GetField("data").ToString().Trim('"'));
		}

		switch (eventData)
		{
			case "join":
				// Stop any earlier join that is still waiting for its scene, so only the latest
				// join applies its state.
				if(joinCoroutine != null)
				{
					StopCoroutine(joinCoroutine);
				}
				// The payload goes in as an argument, so a later event that replaces the data
				// field doesn't change what this join reads.
				joinCoroutine = StartCoroutine(JoinFunction(data));
				break;
			case "placeBet":
				PlaceBetFunction();
				break;
			case "winner":
				WinnerFunction();
				break;
			case "result":
				ResultFunction();
				break;
		}
	}




	IEnumerator JoinFunction(JSONObject data)
	{
		string gameName = data.GetField("gameName").ToString().Replace("\"", "");
		switch (gameName)
		{
			case "rouletteTimer60":
				// Wait one frame at a time until this scene is active before touching
				// RouletteMiniGA.
				while (SceneManager.GetActiveScene().name != "RouletteMini_Green")
					yield return null;

				print(SceneManager.GetActiveScene().name);
				// InvariantCulture keeps "12.5" parsing the same on devices whose locale uses a
				// comma decimal.
				RemaningTime = float.Parse(data.GetField("time").ToString(), CultureInfo.InvariantCulture);
				numbers = data.GetField("numbers").ToString();
				hot = data.GetField("hot").ToString();
				cold = data.GetField("cold").ToString();
				DataManager.Instance.creditPoint = float.Parse(data.GetField("creditPoint").ToString(), CultureInfo.InvariantCulture);
				RouletteMiniGA.Instance.ScoreText.text = DataManager.Instance.creditPoint.ToString("F2");
				RouletteMiniGA.Instance.SetCurrentTime(RemaningTime, numbers, false, hot, cold);
				// An empty array means there are no earlier bets to restore.
				if (data.GetField("gameData").ToString() != "[]")
				{
					RouletteMiniGA.Instance.TotalBetsGets = 0;

					// Counts bets across every gameData entry and position, so StoreDataQuitTime
					// gets one flat slot per bet.
					int totalBets = 0;

					for (int i = 0; i < data.GetField("gameData").Count; i++)
					{

						for (int j = 0; j < data.GetField("gameData")[i].GetField("position").Count; j++)
						{
							// keys[0] is read as the bet type; that key holds the numbers, and
							// "amount" holds the stake.
							RouletteMiniGA.Instance.StoreDataQuitTime[totalBets].CoinPostionName = data.GetField("gameData")[i].GetField("position")[j].keys[0];
							string amount = data.GetField("gameData")[i].GetField("position")[j].GetField("amount").ToString();
							positionText = data.GetField("gameData")[i].GetField("position")[j].GetField(data.GetField("gameData")[i].GetField("position")[j].keys[0]).ToString();
							RouletteMiniGA.Instance.StoreDataQuitTime[totalBets].Amount = int.Parse(amount);
							RouletteMiniGA.Instance.TotalBetsGets++;


							// For example, ["5","8"] becomes "5,8" and then the array {5, 8}.
							positionText = positionText.Replace("[", "").Replace("]", "").Replace("\"", "");
							positionNumbers = Array.ConvertAll(positionText.Split(','), int.Parse);



							RouletteMiniGA.Instance.StoreDataQuitTime[totalBets].CoinPostionPlace1 = positionNumbers[0];


							// Only Split and Tiro use a second number; other bet types store just
							// the first.
							if (data.GetField("gameData")[i].GetField("position")[j].keys[0] == "Split" || data.GetField("gameData")[i].GetField("position")[j].keys[0] == "Tiro")
							{
								RouletteMiniGA.Instance.StoreDataQuitTime[totalBets].CoinPostionPlace2 = positionNumbers[1];
							}



							totalBets++;
						}

					}





					RouletteMiniGA.Instance.LoadDataGets();
				}
				break;
			case "rouletteTimer40":
				// Go on only when the game name, with its quotes, matches
				// DataManager.Instance.RouletteMini_2.
				if (data.GetField("gameName").ToString() != "\"" + DataManager.Instance.RouletteMini_2 + "\"")
					yield break;

				while (SceneManager.GetActiveScene().name != "RouletteMini_Blue")
					yield return null;

				RemaningTime = float.Parse(data.GetField("time").ToString(), CultureInfo.InvariantCulture);
				numbers = data.GetField("numbers").ToString();
				hot = data.GetField("hot").ToString();
				cold = data.GetField("cold").ToString();
				DataManager.Instance.creditPoint = float.Parse(data.GetField("creditPoint").ToString(), CultureInfo.InvariantCulture);
				RouletteMiniGA.Instance.ScoreText.text = DataManager.Instance.creditPoint.ToString("F2");
				RouletteMiniGA.Instance.SetCurrentTime(RemaningTime, numbers, true, hot, cold);
				if (data.GetField("gameData").ToString() != "[]")
				{
					RouletteMiniGA.Instance.TotalBetsGets = 0;

					int totalBets = 0;

					for (int i = 0; i < data.GetField("gameData").Count; i++)
					{

						for (int j = 0; j < data.GetField("gameData")[i].GetField("position").Count; j++)
						{
							RouletteMiniGA.Instance.StoreDataQuitTime[totalBets].CoinPostionName = data.GetField("gameData")[i].GetField("position")[j].keys[0];
							string amount = data.GetField("gameData")[i].GetField("position")[j].GetField("amount").ToString();
							positionText = data.GetField("gameData")[i].GetField("position")[j].GetField(data.GetField("gameData")[i].GetField("position")[j].keys[0]).ToString();
							RouletteMiniGA.Instance.StoreDataQuitTime[totalBets].Amount = int.Parse(amount);
							RouletteMiniGA.Instance.TotalBetsGets++;


							positionText = positionText.Replace("[", "").Replace("]", "").Replace("\"", "");
							positionNumbers = Array.ConvertAll(positionText.Split(','), int.Parse);



							RouletteMiniGA.Instance.StoreDataQuitTime[totalBets].CoinPostionPlace1 = positionNumbers[0];


							if (data.GetField("gameData")[i].GetField("position")[j].keys[0] == "Split" || data.GetField("gameData")[i].GetField("position")[j].keys[0] == "Tiro")
							{
								RouletteMiniGA.Instance.StoreDataQuitTime[totalBets].CoinPostionPlace2 = positionNumbers[1];
							}



							totalBets++;
						}

					}





					RouletteMiniGA.Instance.LoadDataGets();
				}
				break;
			case "roulette":
				while (SceneManager.GetActiveScene().name != "RouletteMini_Spin")
					yield return null;

				DataManager.Instance.creditPoint = float.Parse(data.GetField("creditPoint").ToString(), CultureInfo.InvariantCulture);
				RouletteMiniGA.Instance.ScoreText.text = DataManager.Instance.creditPoint.ToString("F2");

				break;
		}
	}

	void PlaceBetFunction()
	{
		string gameName = data.GetField("gameName").ToString().Replace("\"", "");
		switch (gameName)
		{
			case "rouletteTimer60":
				// Unlike join, this does not wait for the scene; the event is dropped if another
				// scene is active.
				if (SceneManager.GetActiveScene().name != "RouletteMini_Green")
					return;

				string handId = data.GetField("handId").ToString();
				Debug.Log("placeBet  " + handId);

				RouletteMiniGA.Instance.handId = handId.Replace("\"", "");
				RouletteMiniGA.Instance.BetId.text = handId.Replace("\"", "");

				break;
			case "rouletteTimer40":
				if (SceneManager.GetActiveScene().name != "RouletteMini_Blue")
					return;

				string handId2 = data.GetField("handId").ToString();
				Debug.Log("placeBet  " + handId2);

				RouletteMiniGA.Instance.handId = handId2.Replace("\"", "");
				RouletteMiniGA.Instance.BetId.text = handId2.Replace("\"", "");

				break;
			case "playToWin":
				break;
		}
	}


	void WinnerFunction()
	{
		string gameName = data.GetField("gameName").ToString().Replace("\"", "");
		switch (gameName)
		{
			case "rouletteTimer60":
				if (SceneManager.GetActiveScene().name != "RouletteMini_Green")
					return;

				// For the timer games, winAmount sits inside a nested "data" object.
				string winAmount = data.GetField("data").GetField("winAmount").ToString();
				Debug.Log("Win Amount ==== " + winAmount);
				// If parsing fails, amount stays 0.
				float.TryParse(winAmount, NumberStyles.Float, CultureInfo.InvariantCulture, out float amount);
				RouletteMiniGA.Instance.WinAmount = amount; 
				break;
			case "rouletteTimer40":
				if (SceneManager.GetActiveScene().name != "RouletteMini_Blue")
					return;

				string winAmount2 = data.GetField("data").GetField("winAmount").ToString();
				Debug.Log("Win Amount ==== " + winAmount2);
				float.TryParse(winAmount2, NumberStyles.Float, CultureInfo.InvariantCulture, out float amount2);
				RouletteMiniGA.Instance.WinAmount = amount2;
				break;
		}
	}




	void ResultFunction()
	{
		string gameName = data.GetField("gameName").ToString().Replace("\"", "");
		switch (gameName)
		{
			case "rouletteTimer60":


				if (SceneManager.GetActiveScene().name != "RouletteMini_Green")
					return;

				winnerNumbers = data.GetField("data").ToString().Replace("\"", "");
				// If parsing fails, ResultNumber is set to 0.
				int.TryParse(winnerNumbers, out ResultNumber);
				RouletteMiniGA.Instance.SetNextNumber(ResultNumber);
				break;
			case "rouletteTimer40":


				if (SceneManager.GetActiveScene().name != "RouletteMini_Blue")
					return;

				winnerNumbers = data.GetField("data").ToString().Replace("\"", "");
				int.TryParse(winnerNumbers, out ResultNumber);
				RouletteMiniGA.Instance.SetNextNumber(ResultNumber);
				break;
			case "roulette":
				// For "roulette", the result, handId and winAmount all come in one payload, with
				// winAmount at the top level.
				winnerNumbers = data.GetField("data").ToString();
				int.TryParse(winnerNumbers.Replace("\"", ""), out int ResultNumber2);
				RouletteMiniGA.Instance.SetAmountAndBallPoint(ResultNumber2);
				string handId = data.GetField("handId").ToString();
				Debug.Log("placeBet  " + handId);

				RouletteMiniGA.Instance.handId = handId.Replace("\"", "");
				RouletteMiniGA.Instance.BetId.text = handId.Replace("\"", "");

				string winAmount = data.GetField("winAmount").ToString();
				Debug.Log("Win Amount ==== " + winAmount);
				float.TryParse(winAmount, NumberStyles.Float, CultureInfo.InvariantCulture, out float amount3);
				RouletteMiniGA.Instance.WinAmount = amount3;
				break;
		}
	}
}
