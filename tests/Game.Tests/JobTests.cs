/*
 * Plays the game from a fresh scene through each screen a player meets and checks what the screen
 * shows and what it changes. Each test builds its own Play, so the scene, player, towns and
 * customers start over every time. Input goes through the same typed lines the game uses ("click",
 * "hover name"). Waiting happens either by game seconds with Wait or by running frames until a
 * condition holds with Play.Until, which fails after a time limit. Money, dates and rage are then
 * checked against sums worked out from the starting values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests {
	/// <summary>
	/// One test a job of shared/JOBS.md, played as the start plays it.
	/// </summary>
	public class JobTests {
		[Fact]
		public void NewGameMakesPlayerAndCitiesAndShowsTheSplash() {
			Play play = new Play();
			Player player = play.Player;
			Assert.Equal("Owstin", player.currentCity.name);
			Assert.Equal(player.currentCity.position, player.transform.position);
			Assert.True(Play.Shown("SplashScreen(Clone)"));
			foreach (string name in ExampleScene.Towns) {
				City city = play.Town(name);
				Assert.Same(player, city.player);
				// Every town sells the same four price tiers, and the three checks after this one
				// make sure the four potions differ in name, illness and bottle.
				Assert.Equal(new float[] { 1, 10, 85, 1000 }, city.potions.Select(potion => potion.price));
				Assert.Equal(4, city.potions.Select(potion => potion.name).Distinct().Count());
				Assert.Equal(4, city.potions.Select(potion => potion.causes).Distinct().Count());
				Assert.Equal(4, city.potions.Select(potion => potion.bottle).Distinct().Count());
				// Picks the inclusive customer-count range for the town's size, so a medium town
				// must have between 11 and 30 customers.
				int[] population = city.size == City.Size.small ? new[] { 4, 10 } : city.size == City.Size.medium ? new[] { 11, 30 } : new[] { 31, 100 };
				Assert.InRange(city.GetCustomers().Count, population[0], population[1]);
			}
		}

		[Fact]
		public void ClickOnTheSplashFadesToTheWelcomeScreenAndBack() {
			Play play = new Play();
			SpriteRenderer fade = play.selector.GetComponent<SpriteRenderer>();
			Assert.False(fade.enabled);
			play.lines.Run("click");
			// After 1.6 game seconds the fade overlay is on and about half opaque.
			play.lines.Wait(1.6f);
			Assert.True(fade.enabled);
			Assert.InRange(fade.color.a, 0.4f, 0.6f);
			// A second click while fading out neither restarts the fade nor starts another.
			play.lines.Run("click");
			// The upper bound is a little wider than before because frames pass while the click is
			// handled.
			Assert.InRange(fade.color.a, 0.4f, 0.7f);
			Assert.True(Play.Shown("SplashScreen(Clone)"));
			Play.Until(() => Play.Shown("WelcomeScene(Clone)"), 3);
			Assert.False(Play.Shown("SplashScreen(Clone)"));
			play.lines.Wait(1);
			// Once the welcome screen is up, the overlay keeps changing alpha, so one second later
			// it sits between 0.6 and 0.8.
			Assert.InRange(fade.color.a, 0.6f, 0.8f);
		}

		[Fact]
		public void WelcomeShowsTheTownCardThenTheNews() {
			Play play = new Play();
			play.lines.Run("click");
			Play.Until(() => Play.Shown("WelcomeScene(Clone)"), 5);
			play.lines.Wait(0.2f);
			Assert.Equal("welcome to Owstin", Play.Sprite("WelcomeScene(Clone)"));
			play.lines.Wait(1.5f);
			// The town card stays up for more than 1.5 seconds before the news replaces it.
			Assert.False(Play.Shown("NewsScene(Clone)"));
			Play.Until(() => Play.Shown("NewsScene(Clone)"), 8);
		}

		[Fact]
		public void NewsShowsHeadlinesArticleDateAndButtons() {
			Play play = new Play();
			// One customer at rage 12 gives a total rage of 9: the second anger phrase, which names
			// the town.
			play.Town("Owstin").GetCustomers()[0].SetRageLevel(12);
			play.lines.Run("click");
			Play.Until(() => Play.Shown("NewsScene(Clone)"), 14);
			play.lines.Wait(0.2f);
			Assert.Equal("Weather: Perfect for picnics!", Play.Text("Weather"));
			Assert.Equal("Finally in Owstin; real remedies for fake illness. Buy now!", Play.Text("Anger"));
			Assert.StartsWith("article ", Play.Sprite("Article"));
			Assert.Equal("JAN 01 1800", Play.Text("Month") + " " + Play.Text("Day") + " " + Play.Text("Year"));
			play.lines.Run("hover GoToPotionScene");
			// Moving the hover to another button puts the first one back to its plain sprite.
			Assert.Equal("button hover", Play.Sprite("GoToPotionScene"));
			play.lines.Run("hover GoToWorldScene");
			Assert.Equal("button", Play.Sprite("GoToPotionScene"));
			play.lines.Run("click GoToWorldScene");
			Assert.Equal("button down", Play.Sprite("GoToWorldScene"));
			Play.Until(() => Play.Shown("MapView(Clone)"), 5);
		}

		[Fact]
		public void PotionSellerShowsPhrasesAndSells() {
			Play play = new Play();
			play.GoTo(SceneSelector.Scene.PotionSellerScene, "PotionSellerScene");
			play.lines.Wait(0.2f);
			List<Potion> potions = play.Town("Owstin").potions;
			play.lines.Run("hover " + potions[1].name);
			Assert.Contains(potions[1].name, Play.Text("PotionSellerHeader"));
			// The header names the hovered potion and its price of 10, the second tier.
			Assert.Contains("10", Play.Text("PotionSellerHeader"));
			play.lines.Run("hover GoToMarketScene");
			// Hovering a button rather than a potion resets the header to one of the seller's
			// private "none selected" lines, which are read by reflection.
			Assert.Contains(Play.Text("PotionSellerHeader"), Play.Lines(typeof(PotionSellerPhrases), "NONE_SELECTED_PHRASES"));
			play.lines.Run("click " + potions[1].name);
			Assert.Equal("1", Play.Text("Owned 2"));
			// Buying at 10 sets the player's sale price to 20, twice the cost.
			Assert.Equal(20, play.Player.GetPotionPrice(1));
			play.lines.Run("click " + potions[3].name);
			Assert.Contains(Play.Text("PotionSellerHeader"), Play.Lines(typeof(PotionSellerPhrases), "TOO_EXPENSIVE_ITEM_PHRASES"));
			Assert.Equal("0", Play.Text("Owned 4"));
			// Starting cash is 200, so one potion at 10 leaves 190; the 1000 potion is refused and
			// its owned count stays 0.
			Assert.Equal("190.00", Play.Text("Money"));
			play.lines.Run("click GoToMarketScene");
			Play.Until(() => Play.Shown("MarketScene(Clone)"), 5);
		}

		[Fact]
		public void MarketDaySellsToTheDaysCustomersThenStartsANewDay() {
			Play play = new Play();
			City owstin = play.Town("Owstin");
			foreach (Customer customer in owstin.GetCustomers()) {
				// Every customer gets 100 cash and a mild case of the first illness, so each can
				// afford and will pick the cheapest potion.
				customer.SetCash(100);
				customer.SetIssue(new Customer.Issue(0, Customer.Severity.mild));
			}
			play.GoTo(SceneSelector.Scene.PotionSellerScene, "PotionSellerScene");
			play.lines.Wait(0.2f);
			for (int i = 0; i < 4; i++) {
				// Four clicks buy four of the cheapest potion at 1 each, which also sets its sale
				// price to 2.
				play.lines.Run("click " + owstin.potions[0].name);
			}
			// Standard error is captured during the move to the market so the test can assert that
			// nothing was written to it. It is restored before the assert.
			TextWriter stderr = Console.Error;
			StringWriter errors = new StringWriter();
			Console.SetError(errors);
			play.lines.Run("click GoToMarketScene");
			Play.Until(() => Play.Shown("MarketScene(Clone)"), 5);
			play.lines.Wait(0.2f);
			Console.SetError(stderr);
			Assert.Equal("", errors.ToString());
			SpriteRenderer bottle = GameObject.Find(owstin.potions[0].name).GetComponent<SpriteRenderer>();
			Assert.True(bottle.enabled);
			// Only the bottle of a stocked potion is shown on the market table.
			Assert.False(GameObject.Find(owstin.potions[1].name).GetComponent<SpriteRenderer>().enabled);
			Play.Until(() => Play.Text("MessageBarText").Contains("mild case of hypocondria"), 5);
			Assert.True(Play.Shown("body"));
			Play.Until(() => bottle.color.Equals(Color.white), 10);
			// The bottle turns white and is then hidden once all four have been sold.
			Play.Until(() => !bottle.enabled, 60);
			Play.Until(() => Play.Shown("NewsScene(Clone)"), 10);
			Assert.Equal(new DateTime(1800, 1, 2), play.Player.Date);
			// Worked from start: 200 cash, minus 4 for stock, plus 4 sales at 2, minus the 1.17
			// daily cost of the new day, which gives 202.83.
			Assert.Equal(200 - 4 + 4 * 2 - 1.17f, play.Player.GetCash(), 3);
			// A buyer paid the sale price of 2 out of 100, so exactly four customers end at 98.
			List<Customer> buyers = owstin.GetCustomers().FindAll(customer => customer.GetCash() == 98);
			Assert.Equal(4, buyers.Count);
			Assert.All(buyers, buyer => Assert.Equal(owstin.potions[0].causes, buyer.GetIssue().GetIllness()));
			Assert.All(buyers, buyer => Assert.NotNull(buyer.GetAppearance()));
		}

		[Fact]
		public void LynchingTownHangsTheSeller() {
			Play play = new Play();
			// Two furious customers make a total rage of 100, past the lynching level of 90 whatever
			// the roll; the calm customers of the day meet it.
			play.Town("Owstin").GetCustomers()[0].SetRageLevel(100);
			play.Town("Owstin").GetCustomers()[1].SetRageLevel(100);
			play.GoTo(SceneSelector.Scene.MarketScene, "MarketScene");
			Play.Until(() => Play.Lines(typeof(CustomerDialogueText), "LYNCHING").Contains(Play.Text("MessageBarText")), 30);
			Play.Until(() => Play.Shown("HangedScene(Clone)"), 10);
		}

		[Fact]
		public void MapShowsTravelTimesAndTravels() {
			Play play = new Play();
			Customer dollazCustomer = play.Town("Dollaz").GetCustomers()[0];
			dollazCustomer.SetRageLevel(5);
			// Buys one potion at 1 so the test can check that stock does not survive the trip.
			play.Player.BuyPotion(0);
			play.GoTo(SceneSelector.Scene.MapView, "MapView");
			play.lines.Wait(0.2f);
			Assert.Equal("Where to, boss?", Play.Text("MapHeaderText"));
			Assert.Contains("cursor: cart cursor", Engine.Screen());
			Assert.Equal(new Vector3(200, 210, -2), GameObject.Find("Cart").transform.position);
			play.lines.Run("hover Wacko");
			// Wacko is 3 days away from Owstin.
			Assert.Equal("It will take about 3 days to get to Wacko", Play.Text("MapHeaderText"));
			play.lines.Run("hover Owstin");
			Assert.Equal("You're already here, silly!", Play.Text("MapHeaderText"));
			play.lines.Run("click Wacko");
			Play.Until(() => Play.Shown("WelcomeScene(Clone)"), 5);
			play.lines.Wait(0.2f);
			Assert.Equal("welcome to Wacko", Play.Sprite("WelcomeScene(Clone)"));
			int days = (play.Player.Date - new DateTime(1800, 1, 1)).Days;
			// The date may move on by more than the quoted 3 days, so the checks below use the
			// actual count.
			Assert.InRange(days, 3, 5);
			// 200 cash less the 1 spent on the potion, less 1.17 for each day travelled.
			Assert.Equal(199 - days * 1.17f, play.Player.GetCash(), 3);
			// Rage in a town the player is not in drops by 0.001 a day, so 5 becomes 4.997 after 3
			// days.
			Assert.Equal(5 - days * 0.001f, dollazCustomer.GetRageLevel(), 5);
			Assert.Equal(0, play.Player.GetPotionCount(0));
			Assert.Equal(0, play.Player.GetPotionPrice(0));
			Assert.Equal(GameObject.Find("Wacko").transform.position, play.Player.transform.position);
		}

		[Fact]
		public void DeathScreensReturnToANewGame() {
			Play play = new Play();
			Player first = play.Player;
			play.GoTo(SceneSelector.Scene.StarveScreen, "StarveScreen");
			play.lines.Run("click");
			Play.Until(() => Play.Shown("SplashScreen(Clone)"), 5);
			play.lines.Wait(0.2f);
			// Unity's bool conversion is false for a destroyed object, so this proves the old
			// player was destroyed and a new one made.
			Assert.False(first);
			Assert.NotSame(first, play.Player);
			Assert.Same(play.Player, play.Town("Owstin").player);
			Assert.Equal(4, play.Town("Owstin").potions.Count);
			play.GoTo(SceneSelector.Scene.HangedScene, "HangedScene");
			// The hanged screen holds for at least 14.5 seconds before it returns to the splash.
			play.lines.Wait(14.5f);
			Assert.True(Play.Shown("HangedScene(Clone)"));
			Play.Until(() => Play.Shown("SplashScreen(Clone)"), 5);
		}

		[Fact]
		public void IngredientsDrawEveryName() {
			HashSet<string> liquids = new HashSet<string>();
			HashSet<string> solids = new HashSet<string>();
			// Five thousand draws make it all but certain that every name, and both prefixed kinds
			// of solid, turn up at least once.
			for (int i = 0; i < 5000; i++) {
				liquids.Add(Ingredients.GetLiquid());
				solids.Add(Ingredients.GetSolid());
			}
			Assert.Contains("turpentine", liquids);
			Assert.Contains("pomace", liquids);
			Assert.Contains("red pepper", solids);
			Assert.Contains("cotton candy", solids);
			Assert.Contains(solids, solid => solid.StartsWith("fermented "));
			Assert.Contains(solids, solid => solid.StartsWith("plain "));
		}
	}
}
