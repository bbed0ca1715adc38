/*
 * Represents one map town. Start gives it one potion per prizePoints entry, with names, illness
 * causes and bottle indices all distinct within the city, then fills its customer list according
 * to size and wealth. While the map scene is active, Update turns mouse hovering and clicking into
 * Player.HoverCity and Player.TravelTo calls. The daily rage methods, GetTotalRage and the travel
 * helpers are public. Update and the travel helpers read player, so it must be assigned in the
 * inspector or via SetPlayer before they run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class City : MonoBehaviour {

	private SceneSelector sceneSelector;
	
	public Player player;
	
	public enum Size {
		small, medium, large
	}
	
	public Size size;
	
	public enum Wealth {
		poor, medium, rich
	}
	
	public Wealth wealth;
	
	private List<Customer> customers = new List<Customer>();
	
	/// <summary>
	/// Rage runs from 0 to RAGE_MAX. A customer who is already angry gains DAILY_RAGE_INCREASE per
	/// daily step, while every customer loses DAILY_RAGE_DECAY.
	/// </summary>
	private static readonly float RAGE_MAX = 100;
	private static readonly float DAILY_RAGE_INCREASE = 1;
	private static readonly float DAILY_RAGE_DECAY = 0.001f;
	
	/// <summary>
	/// Every POP_VARIANCE-th customer (index 0, 5, 10, ...) gets a random wealth instead of the
	/// city's own.
	/// </summary>
	private static readonly int POP_VARIANCE = 5;
	
	private static readonly int SMALL_MIN_POP = 3;
	private static readonly int SMALL_MAX_POP = 10;
	
	private static readonly int MEDIUM_MIN_POP = 10;
	private static readonly int MEDIUM_MAX_POP = 30;
	
	private static readonly int LARGE_MIN_POP = 30;
	private static readonly int LARGE_MAX_POP = 100;
	
	/// <summary>
	/// Counts the frames the mouse has been within range. Because it starts at 200, the ==4 step is
	/// skipped, so this city only sets HoverCity after the mouse has been away once and the counter
	/// has been reset to 0.
	/// </summary>
	private int hoverTime = 200;
	
	public List<Potion> potions = new List<Potion>();
	/// <summary>
	/// Shared by every city. Its length sets how many potions each city offers, and it must stay at
	/// most 9 because bottles are drawn distinct from 0 to 8.
	/// </summary>
	public static float[] prizePoints = { 1, 10, 85, 1000 };
	
	void Start () {
		sceneSelector = GameObject.Find("SceneSelector").GetComponent<SceneSelector>();
		List<String> foundNames = new List<String>();
		List<int> foundCauses = new List<int>();
		List<int> foundBottles = new List<int>();
		for (int i = 0; i < prizePoints.Length; i++) {
			String newPotionName = GetUniqePotionName(foundNames);
			int cause = getUniqePotionCause(foundCauses);
			// Potion i is priced from prizePoints[i].
			potions.Add(new Potion(newPotionName, prizePoints[i], getUniqeBottle(foundBottles), cause));
		}
		GeneratePopulation();
	}
	
	public void SetPlayer(Player player) {
		this.player = player;
	}

	private void GeneratePopulation() {
		// The upper bound is drawn again on each loop test and i runs inclusively, so the
		// population ends up between the size's minimum + 1 and its maximum.
		for (int i = 0; i <= UnityEngine.Random.Range(GetPopMin(size), GetPopMax(size)); i++) {
			if (i % POP_VARIANCE == 0) {
				AddCustomer(new Customer((Wealth)UnityEngine.Random.Range(0, 3)));
			} else {				
				AddCustomer(new Customer(wealth));
			}
		}
	}
	
	/// <summary>
	/// Any size other than large or medium falls back to the small bounds, here and in GetPopMax.
	/// </summary>
	private int GetPopMin(Size size) {
		if (size == Size.large) {
			return LARGE_MIN_POP;
		} else if (size == Size.medium) {
			return MEDIUM_MIN_POP;
		} else {
			return SMALL_MIN_POP;
		}	
	}
	
	private int GetPopMax(Size size) {
		if (size == Size.large) {
			return LARGE_MAX_POP;
		} else if (size == Size.medium) {
			return MEDIUM_MAX_POP;
		} else {
			return SMALL_MAX_POP;
		}	
	}
	
	/// <summary>
	/// Redraws until the name is not yet in foundNames, then records it. This only ends while
	/// Potion.GetRandomPotionName can still return a name not in the list.
	/// </summary>
	private string GetUniqePotionName(List<String> foundNames) {
		String newPotionName = Potion.GetRandomPotionName();
		while (foundNames.Contains(newPotionName)) {
			newPotionName = Potion.GetRandomPotionName();
		}
		foundNames.Add(newPotionName);
		return newPotionName;
	}
	
	/// <summary>
	/// Uses the same redraw loop over illness indices, so each potion in a city treats a different
	/// illness.
	/// </summary>
	private int getUniqePotionCause(List<int> foundCauses) {
		int cause = Illnesses.GetRandom();
		while (foundCauses.Contains(cause)) {
			cause = Illnesses.GetRandom();
		}
		foundCauses.Add(cause);
		return cause;
	}
	
	private int getUniqeBottle(List<int> foundBottles) {
		// Int Range excludes 9, so bottle indices run from 0 to 8.
		int bottle = UnityEngine.Random.Range(0, 9);
		while (foundBottles.Contains(bottle)) {
			bottle = UnityEngine.Random.Range(0, 9);
		}
		foundBottles.Add(bottle);
		return bottle;
	}
	
	void Update () {  
		// Hovering and travel clicks are only handled on the map view.
		if (sceneSelector.currentScene != SceneSelector.Scene.MapView) {
			return;
		}

		Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector2 mousePosition2D = new Vector2(mousePosition.x, mousePosition.y);
		Vector2 pos = new Vector2(transform.position.x, transform.position.y);
		// The hover test uses only x and y, so a city counts as hovered when its centre is within
		// 20 world units of the cursor.
		if (Vector2.Distance(pos, mousePosition2D) < 20) {
			hoverTime++;
			// Reporting on exactly the fourth hovered frame sets HoverCity once per hover instead
			// of every frame.
			if (hoverTime == 4) {
				player.HoverCity = this;
			}
			// A mouse release only starts travel after more than four hovered frames.
			if (hoverTime > 4 && Input.GetMouseButtonUp(0)) {
				player.TravelTo(transform);
			}			
		} else if (hoverTime != 0) {
			player.HoverCity = null;
			hoverTime = 0;
		} else {
			hoverTime = 0;
		}
	}
	
	
	public String GetName() {
		return name;
	}
	
	/// <summary>
	/// Only customers with non-zero rage count toward the average. For example, rages 10 and 30
	/// give 40 / (2 * 2) + 40 / 4 = 20.
	/// </summary>
	public float GetTotalRage() {
		int count = 0;
		float totalRage = 0f;
		foreach (Customer customer in customers) {
			float rageLevel = customer.GetRageLevel();
			if (rageLevel != 0f) {
				totalRage += rageLevel;
				count++;
			}
		}
		// Returning early also avoids dividing by a count of zero.
		if (totalRage == 0f) {
			return 0f;
		}
		return totalRage / (count * 2) + totalRage / 4;
		
	}
	
	public float GetTravelCost(float travelTime) {
		// Food and donkey fuel are per-day rates, so the cost grows linearly with the days
		// travelled.
		return player.FoodCostPerDay * travelTime + player.DonkeyFulePerTravelDay * travelTime;
	}
	
	public int GetTravelTime(Transform otherCity, bool includeVariance) {
		if (otherCity == transform) {
			return 0;
		}
		// With variance, the distance is stretched by a random factor from 1 to 2. Pass false for
		// a stable estimate.
		float variance = includeVariance ? (1 + UnityEngine.Random.value) : 1;
		float distance = Vector3.Distance(otherCity.position, transform.position) * variance;
		// The day count is truncated and then one is added, so distinct cities are at least one
		// day apart. For example, distance 250 at 100 per day gives 3.
		return (int)(distance / player.TravelPerDay) + 1;
	}
	
	public List<Customer> GetCustomers() {
		// Returns the live list, so changes made by callers alter this city's population.
		return customers;
	}
	
	/// <summary>
	/// Asking for at least the whole population returns a new list holding everyone. Otherwise
	/// distinct customers are picked by redrawing until an unchosen one comes up.
	/// </summary>
	public List<Customer> GetRandomCustomers(int customersToSelect) {
		List<Customer> randomCustomers = new List<Customer>();
		if (customersToSelect >= customers.Count) {
			randomCustomers.AddRange(customers);
		} else {
			for (int i = 0; i < customersToSelect; i++) {
				Customer maybeSelectedCustomer;
				do {
					maybeSelectedCustomer = customers[UnityEngine.Random.Range(0, customers.Count)];
				} while (randomCustomers.Contains(maybeSelectedCustomer));
				randomCustomers.Add(maybeSelectedCustomer);
			}
		}
		return randomCustomers;
	}
	
	public void AddCustomer(Customer customer) {
		customers.Add(customer);
	}
	
	public void RemoveCustomer(Customer customer) {
		customers.Remove(customer);
	}
	
	public void DailyRageIncrease() {
		foreach (Customer customer in customers) {
			// Only customers who are already angry grow angrier. A rage of exactly 0 stays at 0
			// here.
			if (customer.GetRageLevel() > 0) {
				float rage = customer.GetRageLevel() + DAILY_RAGE_INCREASE;
				// The result is capped at RAGE_MAX, so 99.5 becomes 100 rather than 100.5.
				if (rage > RAGE_MAX) {
					rage = RAGE_MAX;
				}
				customer.SetRageLevel(rage);
			}
		}
	}
	
	public void DailyRageDecay() {
		foreach (Customer customer in customers) {
			// Decay applies to every customer and clamps at 0, so rage never goes negative.
			float rage = customer.GetRageLevel() - DAILY_RAGE_DECAY;
			if (rage < 0) {
				rage = 0;
			}
			customer.SetRageLevel(rage);
		}
	}
}
