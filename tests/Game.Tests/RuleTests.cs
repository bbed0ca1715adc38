/*
 * Checks the single rules behind the played jobs: potion choice, illness worsening, city rage sums
 * and limits, random customer picks, travel time and cost, buying and selling, and day changes.
 * Most tests call the game objects directly with fixed inputs. Scene-driven tests still build a
 * Play to get real towns and a real player, and the Customers helper swaps out a town's customers
 * for a known set first. Failure paths, such as travelling or starting a day without enough cash,
 * are reached by setting the player's private cash through Play.SetCash.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using Xunit;

namespace Game.Tests {
	/// <summary>
	/// The rules, branches and error paths that the jobs rest on.
	/// </summary>
	public class RuleTests {
		/// <summary>
		/// The sale prices a customer chooses from, from cheapest to dearest, with one of each in
		/// stock unless a test passes other stock.
		/// </summary>
		private static readonly float[] PRICES = { 2, 20, 140, 2000 };
		private static readonly int[] STOCK = { 1, 1, 1, 1 };

		private static Customer With(float cash, Customer.Severity severity) {
			// Poor customers with a chosen cash and severity, always of illness 0, so only cash
			// and severity change the choice.
			Customer customer = new Customer(City.Wealth.poor);
			customer.SetCash(cash);
			customer.SetIssue(new Customer.Issue(0, severity));
			return customer;
		}

		[Fact]
		public void CustomersPickAPotionBySeverityAndCash() {
			// Critical customers with 200 take the dearest tier they can afford (140 at index 2).
			// With that tier out of stock they drop to index 1.
			Assert.Equal(2, With(200, Customer.Severity.critical).SelectPotion(PRICES, STOCK));
			Assert.Equal(1, With(200, Customer.Severity.critical).SelectPotion(PRICES, new[] { 1, 1, 0, 1 }));
			// Severe customers with 100 cannot reach 140 and take 20. With 2.5 only the cheapest
			// at 2 fits.
			Assert.Equal(1, With(100, Customer.Severity.severe).SelectPotion(PRICES, STOCK));
			Assert.Equal(0, With(2.5f, Customer.Severity.severe).SelectPotion(PRICES, STOCK));
			Assert.Equal(1, With(200, Customer.Severity.moderate).SelectPotion(PRICES, STOCK));
			Assert.Equal(0, With(5, Customer.Severity.moderate).SelectPotion(PRICES, STOCK));
			// A mild customer takes the cheapest potion even with 200 to spend.
			Assert.Equal(0, With(200, Customer.Severity.mild).SelectPotion(PRICES, STOCK));
			// Returns -1 when the cheapest price is out of reach (cash 1 against 2) or when
			// nothing is in stock.
			Assert.Equal(-1, With(1, Customer.Severity.critical).SelectPotion(PRICES, STOCK));
			Assert.Equal(-1, With(200, Customer.Severity.mild).SelectPotion(PRICES, new int[4]));
		}

		[Fact]
		public void IssuesGetWorseUpToCritical() {
			Customer customer = With(1, Customer.Severity.severe);
			customer.MakeIssueWorse();
			Assert.Equal(Customer.Severity.critical, customer.GetIssue().GetSeverity());
			// Severity stops at critical and does not wrap.
			customer.MakeIssueWorse();
			Assert.Equal(Customer.Severity.critical, customer.GetIssue().GetSeverity());
		}

		private static List<Customer> Customers(City city, params float[] rages) {
			// Loops over a copy because RemoveCustomer changes the list returned by GetCustomers.
			foreach (Customer customer in city.GetCustomers().ToArray()) {
				city.RemoveCustomer(customer);
			}
			foreach (float rage in rages) {
				Customer customer = With(1, Customer.Severity.mild);
				customer.SetRageLevel(rage);
				city.AddCustomer(customer);
			}
			return city.GetCustomers();
		}

		[Fact]
		public void CityRageAddsUpGrowsAndDecaysWithinItsBounds() {
			City city = new Play().Town("Owstin");
			Customers(city, 0, 0);
			Assert.Equal(0, city.GetTotalRage());
			List<Customer> customers = Customers(city, 10, 30, 0);
			// Rages 10, 30 and 0 give a total of 20.
			Assert.Equal(20, city.GetTotalRage());
			Customers(city, 0, 5, 99.5f);
			city.DailyRageIncrease();
			// A day adds one point of rage to each customer. Rage of 0 stays 0, and 99.5 is capped
			// at 100.
			Assert.Equal(new float[] { 0, 6, 100 }, city.GetCustomers().Select(customer => customer.GetRageLevel()));
			Customers(city, 5, 0.0005f);
			city.DailyRageDecay();
			// Decay removes 0.001 a day and stops at 0, so 0.0005 becomes 0.
			Assert.Equal(new float[] { 4.999f, 0 }, city.GetCustomers().Select(customer => customer.GetRageLevel()));
		}

		[Fact]
		public void RandomCustomersAreAllOrDistinct() {
			City city = new Play().Town("Owstin");
			List<Customer> customers = Customers(city, 0, 0, 0);
			// Asking for as many customers as the town has, or more, gives all of them in their
			// order.
			Assert.Equal(customers, city.GetRandomCustomers(5));
			Assert.Equal(customers, city.GetRandomCustomers(3));
			// Picks are random, so repeating 20 times checks that two picks are never the same
			// customer.
			for (int i = 0; i < 20; i++) {
				Assert.Equal(2, city.GetRandomCustomers(2).Distinct().Count());
			}
		}

		[Fact]
		public void TravelTakesAtLeastADayAndNoneToItself() {
			Play play = new Play();
			City owstin = play.Town("Owstin");
			Assert.Equal(0, owstin.GetTravelTime(owstin.transform, true));
			// The player stands on Owstin yet still costs a day, because a trip to anywhere but
			// the town itself is at least one day.
			Assert.Equal(1, owstin.GetTravelTime(play.Player.transform, true));
			Assert.Equal(3, play.Town("Wacko").GetTravelTime(owstin.transform, false));
			// Travel costs 1.17 a day.
			Assert.Equal(2 * 1.17f, owstin.GetTravelCost(2), 4);
		}

		[Fact]
		public void TravelWithoutTheCashStarves() {
			Play play = new Play();
			play.SetCash(1);
			play.GoTo(SceneSelector.Scene.MapView, "MapView");
			play.lines.Run("click Wacko");
			Play.Until(() => Play.Shown("StarveScreen(Clone)"), 5);
			// Without the fare the player starves, stays in Owstin and keeps the cash.
			Assert.Equal("Owstin", play.Player.currentCity.name);
			Assert.Equal(1, play.Player.GetCash());
		}

		[Fact]
		public void BuyingNeedsMoreCashThanThePriceAndSetsTheSalePriceOnce() {
			Play play = new Play();
			Player player = play.Player;
			play.SetCash(10);
			// With exactly 10, the 10 potion is refused because cash must exceed the price.
			Assert.False(player.BuyPotion(1));
			Assert.Equal(10, player.GetCash());
			Assert.Equal(0, player.GetPotionCount(1));
			player.SetPotionPrice(0, 5);
			// Buying at 1 leaves 9 and keeps the sale price of 5 that was set earlier.
			Assert.True(player.BuyPotion(0));
			Assert.Equal(5, player.GetPotionPrice(0));
			// Selling a potion the player does not hold changes nothing: cash stays 9, and the
			// next sale at 5 brings it to 14.
			player.SellPotion(1, 50);
			Assert.Equal(9, player.GetCash());
			player.SellPotion(0, 5);
			Assert.Equal(14, player.GetCash());
			Assert.Equal(0, player.GetPotionCount(0));
		}

		[Fact]
		public void ANewDayGrowsRageHereDecaysItElsewhereAndPaysItsCosts() {
			Play play = new Play();
			Customer here = Customers(play.Town("Owstin"), 5)[0];
			Customer there = Customers(play.Town("Wacko"), 5)[0];
			play.SetCash(1);
			// Starting a day with too little cash returns false but still takes the 1.17, which
			// leaves the cash negative.
			Assert.False(play.Player.StartNewDay());
			Assert.Equal(1 - 1.17f, play.Player.GetCash(), 4);
			Assert.InRange(play.Player.GetWeather(), 0, 1);
			// The current town's customers gain a point of rage, while those elsewhere lose 0.001.
			Assert.Equal(6, here.GetRageLevel());
			Assert.Equal(4.999f, there.GetRageLevel());
			play.SetCash(2);
			Assert.True(play.Player.StartNewDay());
		}

		[Fact]
		public void CustomersSpeakByRage() {
			foreach (KeyValuePair<int, string> stage in new Dictionary<int, string> { { 20, "DISPLEASED" }, { 50, "ANGRY" }, { 80, "FURIOUS" } }) {
				// Each stage builds a new Play because the market only speaks once the scene is
				// entered afresh.
				Play play = new Play();
				foreach (Customer customer in play.Town("Owstin").GetCustomers()) {
					customer.SetRageLevel(stage.Key);
				}
				play.GoTo(SceneSelector.Scene.MarketScene, "MarketScene");
				Play.Until(() => Play.Text("MessageBarText") != "", 5);
				string line = Play.Text("MessageBarText");
				// The message ends with one of the private lines for that rage band.
				Assert.Contains(Play.Lines(typeof(CustomerDialogueText), stage.Value), text => line.EndsWith(text));
			}
		}

		[Fact]
		public void AngerFromASaleIsAppliedOnlyWhenTheMarketIsLeft() {
			Play play = new Play();
			// One customer a day, so one sale happens before the market closes.
			play.selector.marketScene.GetComponent<MarketScene>().customersPerDay = 1;
			List<Customer> customers = play.Town("Owstin").GetCustomers();
			customers.ForEach(customer => customer.SetCash(100));
			customers.ForEach(customer => customer.SetIssue(new Customer.Issue(0, Customer.Severity.mild)));
			play.Player.BuyPotion(0);
			play.GoTo(SceneSelector.Scene.MarketScene, "MarketScene");
			Play.Until(() => play.Player.GetPotionCount(0) == 0, 10);
			Customer buyer = customers.Find(customer => customer.GetCash() == 98);
			// The sale adds no rage while the market is still open.
			Assert.Equal(0, buyer.GetRageLevel());
			Play.Until(() => Play.Shown("NewsScene(Clone)"), 10);
			// The new day that follows adds its one point of rage.
			int[] rages = { 0, 5, 10, 20, 40 };
			// After leaving, rage is the table value for the buyer's severity plus the one point
			// from the new day; a severity that casts to 2 gives 10 + 1 = 11.
			Assert.Equal(rages[(int)buyer.GetIssue().GetSeverity()] + 1, buyer.GetRageLevel());
		}

		[Fact]
		public void ADayWithoutSalesWorsensTheCustomersAndStarvesASellerWithoutCash() {
			Play play = new Play();
			List<Customer> customers = play.Town("Owstin").GetCustomers();
			customers.ForEach(customer => customer.SetIssue(new Customer.Issue(0, Customer.Severity.mild)));
			// No stock means no sales. With 1 cash the following day cannot be paid for, so the
			// seller starves.
			play.SetCash(1);
			play.GoTo(SceneSelector.Scene.MarketScene, "MarketScene");
			Play.Until(() => Play.Shown("StarveScreen(Clone)"), 60);
			Assert.Equal(4, customers.Count(customer => customer.GetIssue().GetSeverity() == Customer.Severity.moderate));
			// Four customers are served and go unhelped, moving from mild to moderate; everyone
			// else stays mild.
			Assert.Equal(customers.Count - 4, customers.Count(customer => customer.GetIssue().GetSeverity() == Customer.Severity.mild));
		}

		[Fact]
		public void AppearancesDrawEveryPartAndDecor() {
			CustomerRenderer renderer = new Play().selector.marketScene.GetComponent<MarketScene>().customer;
			CustomerAppearanceGenerator generator = new CustomerAppearanceGenerator();
			List<CustomerAppearance> appearances = new List<CustomerAppearance>();
			for (int i = 0; i < 500; i++) {
				appearances.Add(generator.GenerateAppearance(renderer));
			}
			foreach (System.Func<CustomerAppearance, int> part in new System.Func<CustomerAppearance, int>[] { a => a.body, a => a.head, a => a.eyes, a => a.nose, a => a.mouth }) {
				// Over 500 draws each face part takes every index 0 to 2. The first decor slot can
				// also be -1.
				Assert.Equal(new[] { 0, 1, 2 }, appearances.Select(part).Distinct().OrderBy(index => index));
			}
			Assert.Equal(new[] { -1, 0, 1, 2 }, appearances.Select(a => a.decor[0]).Distinct().OrderBy(index => index));
		}
	}
}
