/*
 * Holds the trader's cash, date, current city and a four-slot potion stock with selling prices.
 * StartNewDay charges a day's upkeep and shifts city rage; TravelTo pays the trip, decays rage
 * once per travel day, moves to the destination and empties the stock.
 */
using System;

using UnityEngine;

public class Player : MonoBehaviour {

	[SerializeField]
	private float cash;

	[SerializeField]
	private int travelPerDay = 30;
	public int TravelPerDay {
		get {
			return travelPerDay;
		}
	}

	[SerializeField]
	private float foodCostPerDay = 0.12f;
	public float FoodCostPerDay {
		get {
			return foodCostPerDay;
		}
	}

	[SerializeField]
	private float donkeyFulePerTravelDay = 1.05f;
	public float DonkeyFulePerTravelDay {
		get {
			return donkeyFulePerTravelDay;
		}
	}
	
	private float weather;
	
	public Transform currentCity;
	private SceneSelector sceneSelector;
	public City HoverCity { get; set; }
	
	/// <summary>
	/// Four slots indexed like the current city's potions; a price of 0 marks a slot not yet
	/// priced.
	/// </summary>
	private int[] potionCount = new int[4];
	private float[] potionPrice = new float[4];
	
	public DateTime Date { get; set; }

	public void Start () {
		HoverCity = null;
		sceneSelector = GameObject.Find("SceneSelector").GetComponent<SceneSelector>();

		transform.position = currentCity.position;
		Date = new DateTime(1800, 1, 1);
	}
	
	public float GetCash() {
		return cash;
	}

	public bool StartNewDay() {
		Date = Date.AddDays(1);
		// The average of two Random.value draws stays in 0 to 1 but clusters near 0.5.
		weather = (UnityEngine.Random.value + UnityEngine.Random.value)/2f;
		
		City city = currentCity.GetComponent<City>();
		city.DailyRageIncrease();
		
		ApplyRageDacayToOtherCities(false);

		// With the defaults a day costs 1.05 + 0.12 = 1.17.
		cash -= (donkeyFulePerTravelDay + foodCostPerDay);

		return cash >= 0;
	}
	
	/// <summary>
	/// With the flag true every tagged city decays, the current one included; with it false the
	/// current city is skipped.
	/// </summary>
	private void ApplyRageDacayToOtherCities(bool ignoreCurrentCity) {
		GameObject[] cities = GameObject.FindGameObjectsWithTag("City");
		foreach(GameObject city in cities) {
			if(ignoreCurrentCity || city.transform != currentCity) {
				City c = city.GetComponent<City>();
				c.DailyRageDecay();
			}
		}
	}

	public float GetWeather() {
		return weather;
	}

	public void TravelTo(Transform city) {
		if(city != currentCity) {
			City destinationCity = city.GetComponent<City>();
			int travelTime = destinationCity.GetTravelTime(currentCity, true);
			float travelCost = destinationCity.GetTravelCost(travelTime);

			// Cash equal to the cost is enough; short of it the starve screen opens and nothing
			// else changes.
			if(cash >= travelCost) {
				for(int i = 0; i < travelTime; ++i) {
					ApplyRageDacayToOtherCities(true);
				}

				Date = Date.AddDays(travelTime);
				cash -= travelCost;
	
				currentCity = city;
				transform.position = currentCity.position;
				
				// Stock and prices do not travel: both arrays start empty in the new city.
				potionCount = new int[4];
				potionPrice = new float[4];

				sceneSelector.GoToScreen(SceneSelector.Scene.WelcomeScene);
			}
			else {
				sceneSelector.GoToScreen(SceneSelector.Scene.StarveScreen);
			}
		}
	}

	public int GetPotionCount(int index) {
		return potionCount[index];
	}

	public bool HasPotion(int index) {
		return potionCount[index] > 0;
	}

	public bool BuyPotion(int index) {
		Potion potion = currentCity.GetComponent<City>().potions[index];
		// Cash must exceed the cost strictly; the first bottle bought sets the selling price to
		// twice the cost, so 1.5 becomes 3, and later buys keep that price.
		if(potion.price < cash) {
			cash -= potion.price;
			potionCount[index]++;
			
			if(potionPrice[index] == 0) {
				potionPrice[index] = 2f * potion.price;
			}

			return true;
		}

		return false;
	}

	public void SellPotion(int index, float price) {
		if(HasPotion(index)) {
			cash += price;
			potionCount[index]--;
		}
	}
	
	public float[] GetPotionPrices() {
		return potionPrice;
	}
	
	public int[] GetPotionCounts() {
		return potionCount;
	}

	public float GetPotionPrice(int index) {
		return potionPrice[index];
	}
	
	public void SetPotionPrice(int index, float price) {
		potionPrice[index] = price;
	}
	
}
