/*
 * Runs one trading day at the counter as a state machine: Update acts on state each frame, and
 * timed coroutines park it in WAITING and later set the next state. Customers drawn from the
 * current city are greeted by rage level, may buy a potion, then leave; after the last one the
 * news scene opens. Rage from sales is queued in applyAngerList and applied only when the scene is
 * left.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class MarketScene : MonoBehaviour {

	public CustomerRenderer customer;

	public int customersPerDay;
	public float textDelay;

	public int maxRageLevel;
	public int displeasedRageLevel;
	public int angryRageLevel;
	public int furiousRageLevel;

	public int mildIllnessRage;
	public int moderateIllnessRage;
	public int severeIllnessRage;
	public int criticalIllnessRage;

	public int lynchingRageLevel;

	/// <summary>
	/// BEFORE_FIRST_CUSTOMER is the default value of state, so the first Update sets up the day;
	/// WAITING has no branch in Update and just holds.
	/// </summary>
	private enum State {
		BEFORE_FIRST_CUSTOMER,
		CUSTOMER_ENTERS,
		CUSTOMER_DISPLEASED,
		CUSTOMER_ANGRY,
		CUSTOMER_FURIOUS,
		CUSTOMER_FIRST_LINE,
		CUSTOMER_SECOND_LINE,
		CUSTOMER_LEAVES,
		CUSTOMER_LYNCHING,
		TUMBLEWEED,
		WAITING
	}

	private List<KeyValuePair<Customer, Customer.Severity>> applyAngerList = new List<KeyValuePair<Customer, Customer.Severity>>();
	
	private State state;

	private Player player;
	private SceneSelector sceneSelector;
	private City city;

	private Customer currentCustomer;
	private CustomerRenderer currentCustomerRenderer;
	private int currentCustomerIndex;
	private bool greeted;

	private List<PotionBottle> potionBottles;
	private List<Customer> todaysCustomers;
	
	private int selectedPotion;

	void Start () {
		player = GameObject.Find("Player").GetComponent<Player>();
		sceneSelector = GameObject.Find("SceneSelector").GetComponent<SceneSelector>();
	}

	void Update () {
		if(state == State.BEFORE_FIRST_CUSTOMER) {
			currentCustomerIndex = 0;
			
			city = player.currentCity.GetComponent<City>();
			todaysCustomers = city.GetRandomCustomers(customersPerDay);

			Debug.Log("Today: " + todaysCustomers.Count);
			
			Transform counterTop = transform.Find("CounterTop");
			potionBottles = new List<PotionBottle>();
			// Each child of CounterTop must carry a PotionBottle; its renderer shows only while
			// the player holds at least one of that potion.
			foreach(Transform child in counterTop) {
				PotionBottle potionBottle = child.GetComponent<PotionBottle>();
				potionBottles.Add(potionBottle);
				child.renderer.enabled = player.HasPotion(potionBottle.itemIndex);
			}

			state = State.CUSTOMER_ENTERS;
		} 
		else if(state == State.CUSTOMER_ENTERS) {
			if(currentCustomerRenderer != null) {
				Destroy(currentCustomerRenderer.gameObject);
			}

			selectedPotion = -1;
			greeted = false;
			
			currentCustomer = todaysCustomers[currentCustomerIndex];

			Debug.Log("Current cash: " + currentCustomer.GetCash());

			currentCustomerRenderer = (CustomerRenderer) Instantiate(customer);
			CustomerAppearance appearance = currentCustomerRenderer.AddBodyPartRenderer(currentCustomer.GetAppearance());
			currentCustomer.SetAppearance(appearance);

			currentCustomerRenderer.transform.parent = gameObject.transform;

			// RunAction yields null once, so the 50-unit downward move happens on the frame after
			// instantiation.
			RunInNextFrame(() => {
				currentCustomerRenderer.transform.Translate(0f, -50f, 0f);
			});

			state = GetCustomerFirstStage(currentCustomer);
		}
		else if(state == State.CUSTOMER_DISPLEASED) {
			UpdateMessageText(CustomerDialogueText.GetDispleasedLine());
			greeted = true;

			// StartCoroutine runs SwitchState up to its first yield at once, so state is WAITING
			// before this frame ends and the branch does not repeat; the same holds for each
			// coroutine started from Update.
			StartCoroutine(SwitchState(State.CUSTOMER_FIRST_LINE, textDelay));
		}
		else if(state == State.CUSTOMER_ANGRY) {
			UpdateMessageText(CustomerDialogueText.GetAngryLine());
			greeted = true;

			StartCoroutine(SwitchState(State.CUSTOMER_FIRST_LINE, textDelay));
		}
		else if(state == State.CUSTOMER_FURIOUS) {
			UpdateMessageText(CustomerDialogueText.GetFuriousLine());
			// selectedPotion is still -1 here, so CUSTOMER_LEAVES worsens the issue of a furious
			// customer.
			StartCoroutine(SwitchState(State.CUSTOMER_LEAVES, textDelay));
		}
		else if(state == State.CUSTOMER_LYNCHING) {
			UpdateMessageText(CustomerDialogueText.GetLynchingLine());
			StartCoroutine(SwitchScreen(SceneSelector.Scene.HangedScene, textDelay));
		}
		else if(state == State.CUSTOMER_FIRST_LINE) {
			UpdateMessageText(CustomerDialogueText.GetFirstLine(currentCustomer.GetIssue(), !greeted));
			
			selectedPotion = currentCustomer.SelectPotion(player.GetPotionPrices(), player.GetPotionCounts());
			// A sale needs a chosen index, cash covering the player's price and a bottle in stock;
			// otherwise the decline line shows after textDelay and the customer leaves.
			if(selectedPotion > -1 && currentCustomer.CanAfford(player.GetPotionPrice(selectedPotion)) && player.HasPotion(selectedPotion)) {
				state = State.WAITING;
				StartCoroutine(CustomerMakesPurchase(selectedPotion, player.GetPotionPrice(selectedPotion)));
			}
			else {
				StartCoroutine(SwitchLine(CustomerDialogueText.GetDeclineLine(), textDelay, State.CUSTOMER_LEAVES));
			}
		}
		else if(state == State.CUSTOMER_LEAVES) {
			StartCoroutine(TakeBottle());

			// Only a customer who chose nothing gets worse; a choice refused for price or stock
			// keeps selectedPotion above -1.
			if(selectedPotion == -1) {
				currentCustomer.MakeIssueWorse();
			}
			
			// next!
			currentCustomerIndex++;
			if(currentCustomerIndex == todaysCustomers.Count) {
				StartCoroutine(SwitchScreen(SceneSelector.Scene.NewsScene, textDelay));
			}
			else {
				state = State.CUSTOMER_ENTERS;
				StartCoroutine(SwitchState(State.CUSTOMER_ENTERS, textDelay));
			}
		}
	}

	/// <summary>
	/// Waits textDelay, then dims the sold bottle and hides it once the player's stock of that
	/// potion is gone.
	/// </summary>
	private IEnumerator TakeBottle() {
		yield return new WaitForSeconds(textDelay);

		if(selectedPotion > -1) {
			PotionBottle potionBottle = FindPotionBottle(selectedPotion);
			if(potionBottle != null) {
				potionBottle.Unhighlight();
				
				if(!player.HasPotion(selectedPotion)) {
					potionBottle.renderer.enabled = false;
				}
			}
		}
	}

	private PotionBottle FindPotionBottle(int potionIndex) {
		foreach(PotionBottle bottle in potionBottles) {
			if(bottle.itemIndex == potionIndex) {
				return bottle;
			}
		}

		return null;
	}

	/// <summary>
	/// After textDelay, cash moves from customer to player at the player's price, and the
	/// customer's issue becomes the potion's causes with a random severity, queued for rage.
	/// </summary>
	private IEnumerator CustomerMakesPurchase(int potionIndex, float price) {
		yield return new WaitForSeconds(textDelay);

		string potion = city.potions[potionIndex].name;
		UpdateMessageText(CustomerDialogueText.GetAcceptLine(potion));
		
		PotionBottle potionBottle = FindPotionBottle(selectedPotion);
		if(potionBottle != null) {
			potionBottle.Highlight();
		}
		
		currentCustomer.SetCash(currentCustomer.GetCash() - price);
		player.SellPotion(potionIndex, price);

		Customer.Issue newIssue = new Customer.Issue(city.potions[potionIndex].causes, Customer.GetRandomSeverity());
		currentCustomer.SetIssue(newIssue);

		applyAngerList.Add(new KeyValuePair<Customer, Customer.Severity>(currentCustomer, newIssue.GetSeverity()));
		
		// leave after a while
		state = State.CUSTOMER_LEAVES;
	}
	
	/// <summary>
	/// Thresholds are tested from the highest down, so with displeased 10, angry 20 and furious 30,
	/// a rage of 25 gives CUSTOMER_ANGRY. Only calmer customers face the lynching roll: city rage
	/// plus an integer from 0 to 39; with city rage 70 and lynchingRageLevel 100, 10 of the 40
	/// values lynch, a 25% chance.
	/// </summary>
	private State GetCustomerFirstStage(Customer customer) {
		float rageLevel = customer.GetRageLevel();
		if(rageLevel >= furiousRageLevel) {
			return State.CUSTOMER_FURIOUS;
		}
		else if(rageLevel >= angryRageLevel) {
			return State.CUSTOMER_ANGRY;
		}
		else if(rageLevel >= displeasedRageLevel) {
			return State.CUSTOMER_DISPLEASED;
		}
		else if(city.GetTotalRage() + UnityEngine.Random.Range(0, 40) >= lynchingRageLevel) {
			return State.CUSTOMER_LYNCHING;
		}
		
		return State.CUSTOMER_FIRST_LINE;
	}
	
	/// <summary>
	/// Adds the rage set for the severity and clamps at maxRageLevel: rage 90 plus
	/// severeIllnessRage 20 with maxRageLevel 100 ends at 100.
	/// </summary>
	private void IncreaseRageLevel(Customer customer, Customer.Severity severity) {
		if(severity == Customer.Severity.critical) {
			customer.SetRageLevel(customer.GetRageLevel() + criticalIllnessRage);
		}
		else if(severity == Customer.Severity.severe) {
			customer.SetRageLevel(customer.GetRageLevel() + severeIllnessRage);
		}
		else if(severity == Customer.Severity.moderate) {
			customer.SetRageLevel(customer.GetRageLevel() + moderateIllnessRage);
		}
		else if(severity == Customer.Severity.mild) {
			customer.SetRageLevel(customer.GetRageLevel() + mildIllnessRage);
		}

		if(customer.GetRageLevel() > maxRageLevel)
			customer.SetRageLevel(maxRageLevel);
	}
	
	/// <summary>
	/// After the delay, queued rage is applied; HangedScene opens directly, while any other scene
	/// needs StartNewDay to leave cash non-negative, else the starve screen opens.
	/// </summary>
	private IEnumerator SwitchScreen(SceneSelector.Scene scene, float delay) {
		state = State.WAITING;
		
		yield return new WaitForSeconds(delay);

		foreach(KeyValuePair<Customer, Customer.Severity> customerSeverity in applyAngerList) {
			IncreaseRageLevel(customerSeverity.Key, customerSeverity.Value);
		}
		
		if(scene == SceneSelector.Scene.HangedScene || player.StartNewDay()) {
			sceneSelector.GoToScreen(scene);
		}
		else {
			sceneSelector.GoToScreen(SceneSelector.Scene.StarveScreen);
		}
	}
	
	private IEnumerator SwitchState(State newState, float delay) {
		state = State.WAITING;
		
		yield return new WaitForSeconds(delay);
		
		state = newState;
	}
	
	private IEnumerator SwitchLine(string text, float delay, State newState) {
		state = State.WAITING;
		
		yield return new WaitForSeconds(delay);
		UpdateMessageText(text);
		
		state = newState;
	}
	
	private IEnumerator RunAction(Action action) {
		yield return null;
		action();
	}
	
	private void RunInNextFrame(Action action) {
		StartCoroutine(RunAction(action));
	}
	
	private void UpdateMessageText(string text) {
		GameObject.Find("MessageBarText").GetComponent<MarketMessageText>().SetText(text);
	}
}
