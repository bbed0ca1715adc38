/*
 * Models one townsperson: an illness issue with a severity, a cash amount drawn from the city's
 * wealth band, a rage level that starts at 0, and an appearance that stays null until set.
 * SelectPotion maps the severity to a buying rule over parallel price and stock arrays. It returns
 * the chosen index, or -1 when no in-stock potion is affordable.
 */
using System;
using UnityEngine;
	
public class Customer {
	
	/// <summary>
	/// Pairs an index into Illnesses.LIST with a severity that MakeIssueWorse can raise.
	/// </summary>
	public class Issue {
		private int illness;
		private Severity severity;
		
		public Issue(int illness, Severity severity) {
			this.illness = illness;
			this.severity = severity;
		}
		
		public int GetIllness() { 
			return illness;
		}

		public Severity GetSeverity() { 
			return severity;
		}
		
		public void SetSeverity(Severity severity) {
			this.severity = severity;
		}
	}

	/// <summary>
	/// Values start at 1 so GetRandomSeverity can add one to a zero-based draw.
	/// CustomerDialogueText prints these names in issue lines.
	/// </summary>
	public enum Severity {
		mild = 1,
		moderate = 2,
		severe = 3,
		critical = 4
	}
	
	private Issue issue;
	private float cash;
	private float rageLevel;
	
	private CustomerAppearance appearance;
	
	/// <summary>
	/// These are fractions of cash: a severe buyer spends at most 75% on one potion, a moderate
	/// buyer at most 25%.
	/// </summary>
	private static readonly float SEVERE_LIMIT = 0.75f;
	private static readonly float MODERATE_LIMIT = 0.25f;
	
	private static readonly int POOR_MIN_CASH = 1;
	private static readonly int POOR_MAX_CASH = 10;
	
	private static readonly int MEDIUM_MIN_CASH = 8;
	private static readonly int MEDIUM_MAX_CASH = 200;
	
	private static readonly int RICH_MIN_CASH = 20;
	private static readonly int RICH_MAX_CASH = 2300;
	
	public Customer(City.Wealth wealth) {
		issue = new Issue(Illnesses.GetRandom(), GetRandomSeverity());
		cash = GenerateInitialCash(wealth);
	}
	
	public Issue GetIssue() {
		return issue;
	}
	
	public float GetCash() {
		return cash;
	}
	
	public void SetCash(float cash) {
		this.cash = cash;
	}
	
	public float GetRageLevel() {
		return rageLevel;
	}
	
	public void SetRageLevel(float rageLevel) {
		this.rageLevel = rageLevel;
	}
	
	public void SetIssue(Issue issue) {
		this.issue = issue;
	}
	
	public void MakeIssueWorse() {
		Severity severity = issue.GetSeverity();
		// Steps one level up and stops at critical.
		if (severity != Severity.critical) {
			issue.SetSeverity(severity + 1);
		}
	}
	
	public CustomerAppearance GetAppearance() {
		return appearance;
	}
	
	public void SetAppearance(CustomerAppearance appearance) {
		this.appearance = appearance;
	}
	
	private float GenerateInitialCash(City.Wealth wealth) {
		if (wealth == City.Wealth.rich) {
			// Int Range excludes the maximum, hence the + 1, so the top amount (2300 for rich) can
			// be drawn.
			return UnityEngine.Random.Range(RICH_MIN_CASH, RICH_MAX_CASH + 1);
		} else if (wealth == City.Wealth.medium) {
			return UnityEngine.Random.Range(MEDIUM_MIN_CASH, MEDIUM_MAX_CASH + 1);
		} else {
			return UnityEngine.Random.Range(POOR_MIN_CASH, POOR_MAX_CASH + 1);
		}
	}
	
	public bool CanAfford(float price) {
		return cash >= price;
	}
	
	/// <summary>
	/// Example with cash 100 and prices 1, 10, 85, 1000 all in stock: critical picks 85, severe and
	/// moderate pick 10 (limits 75 and 25), and mild picks 1.
	/// </summary>
	public int SelectPotion(float[] potionPrices, int[] potionCounts) {
		Severity severity = issue.GetSeverity();
		switch (severity) {
			case Severity.critical:
				return FindMostExpensive(potionPrices, potionCounts);
			case Severity.severe: 
				int potionSevere = FindMostExpensiveAtMost(potionPrices, potionCounts, SEVERE_LIMIT);
				// If nothing fits under the limit, falls back to the cheapest affordable potion,
				// which may still be -1.
				return potionSevere > -1 ? potionSevere : FindLeastExpensive(potionPrices, potionCounts); 
			case Severity.moderate: 
				int potionModerate = FindMostExpensiveAtMost(potionPrices, potionCounts, MODERATE_LIMIT);
				return potionModerate > -1 ? potionModerate : FindLeastExpensive(potionPrices, potionCounts); 
			default: 
				return FindLeastExpensive(potionPrices, potionCounts);	
		}
	}
	
	public static Severity GetRandomSeverity() {
		// Range(0, 4) gives 0 to 3, so the result is mild through critical with equal odds.
		return (Severity)(UnityEngine.Random.Range(0, 4) + 1);
	}

	// Most expensive affordable potion thats less than or equal to a
	// certain percentage of customer fund
	private int FindMostExpensiveAtMost(float[] potionPrices, int[] potionCounts, float limit) {
		// maxPrice starts at 0, so a zero-priced potion is never chosen. Ties keep the earlier
		// index.
		int index = -1;
		float maxPrice = 0;
		for (int i = 0; i < potionPrices.Length; i++) {
			float currentPrice = potionPrices[i];
			if (potionCounts[i] > 0){
				if (currentPrice > maxPrice && CanAfford(currentPrice) && cash * limit >= currentPrice) {
					index = i;
					maxPrice = currentPrice;
				} 
			}
		}
		return index;
	}

	// Cheapest affordable potion
	private int FindLeastExpensive(float[] potionPrices, int[] potionCounts) {
		int index = -1;
		// Starting at cash excludes anything dearer than the customer can pay. The <= lets a later
		// equal price replace an earlier one.
		float minPrice = cash;
		for (int i = 0; i < potionPrices.Length; i++) {
			float currentPrice = potionPrices[i];
			if (potionCounts[i] > 0){
				if (currentPrice <= minPrice && CanAfford(currentPrice)) {
					index = i;
					minPrice = currentPrice;
				} 
			}
		}
		return index;
	}
	
	// Most expensive affordable potion
	private int FindMostExpensive(float[] potionPrices, int[] potionCounts) {
		// Same scan as FindMostExpensiveAtMost, without the cash fraction limit.
		int index = -1;
		float maxPrice = 0;
		for (int i = 0; i < potionPrices.Length; i++) {
			float currentPrice = potionPrices[i];
			if (potionCounts[i] > 0){
				if (currentPrice > maxPrice && CanAfford(currentPrice)) {
					index = i;
					maxPrice = currentPrice;
				} 
			}
		}
		return index;
	}
}
