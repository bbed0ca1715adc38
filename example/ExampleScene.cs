/*
 * Builds the whole game's object graph in code and hands it to a SceneSelector. Build clears the
 * engine, makes the camera and the SceneSelector object, which stay in the scene, and fills the
 * selector's fields from one factory method per prefab. Each factory builds a hierarchy with the
 * Child, Part, Screen and Art helpers. It ends by passing its root to Engine.Prefab, which takes
 * that root and its children out of the scene, so none of them is found, started or updated until
 * something instantiates it.
 */
using System.Reflection;

using UnityEngine;

namespace Example {
	/// <summary>
	/// Builds in code what the Unity scene and its prefabs would hold: the SceneSelector object, a
	/// camera, and the prefabs of the player, the cities, every screen and the customer. Art is
	/// blank placeholders that carry only a name.
	/// </summary>
	public static class ExampleScene {
		/// <summary>
		/// The four town arrays are parallel: index i of each describes the same town. CitiesPrefab
		/// walks them by Towns.Length, so the other three need at least as many entries or it
		/// throws IndexOutOfRangeException. For example, i = 2 gives Dollaz at (330, 130), large
		/// and rich.
		/// </summary>
		public static readonly string[] Towns = { "Owstin", "Wacko", "Dollaz", "Bluntsville", "Shmorkman", "Murshell", "Housetown" };
		private static readonly Vector3[] TOWN_POSITIONS = {
			new Vector3(200, 200, 0), new Vector3(260, 240, 0), new Vector3(330, 130, 0), new Vector3(150, 290, 0),
			new Vector3(110, 160, 0), new Vector3(310, 300, 0), new Vector3(350, 220, 0)
		};
		private static readonly City.Size[] TOWN_SIZES = { City.Size.medium, City.Size.small, City.Size.large, City.Size.small, City.Size.medium, City.Size.large, City.Size.small };
		private static readonly City.Wealth[] TOWN_WEALTH = { City.Wealth.medium, City.Wealth.poor, City.Wealth.rich, City.Wealth.medium, City.Wealth.poor, City.Wealth.medium, City.Wealth.rich };

		/// <summary>
		/// Written into Player's private cash field through reflection in PlayerPrefab.
		/// </summary>
		public const float StartingCash = 200;

		/// <summary>
		/// Empties the engine and builds the scene; the first frame starts the SceneSelector.
		/// </summary>
		public static SceneSelector Build() {
			// Must come first: every GameObject constructor adds the object to the engine's list,
			// so without the reset, objects from an earlier Build would stay in the scene beside
			// the new ones, and time would not restart at 0.
			Engine.Reset();
			GameObject camera = new GameObject("Main Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();

			GameObject selectorObject = new GameObject("SceneSelector");
			selectorObject.AddComponent<SpriteRenderer>().sprite = Art("fade");
			SceneSelector selector = selectorObject.AddComponent<SceneSelector>();
			selector.currentScene = SceneSelector.Scene.SplashScreen;
			selector.player = PlayerPrefab();
			selector.cities = CitiesPrefab();
			selector.splashScreen = Engine.Prefab(Screen<SplashScreen>("SplashScreen", "splash"));
			// The two death screens share the DeathScreen script and differ only in object name
			// and sprite.
			selector.starveScreen = Engine.Prefab(Screen<DeathScreen>("StarveScreen", "starved"));
			selector.hangedScreen = Engine.Prefab(Screen<DeathScreen>("HangedScene", "hanged"));
			selector.welcomeScene = WelcomePrefab();
			selector.newsScene = NewsPrefab();
			selector.potionSellerScene = PotionSellerPrefab();
			selector.marketScene = MarketPrefab();
			selector.mapView = MapPrefab();
			return selector;
		}

		/// <summary>
		/// The engine prints a sprite by its name, so the name is all that the screen output shows
		/// of it.
		/// </summary>
		private static Sprite Art(string name) {
			Sprite sprite = new Sprite();
			sprite.name = name;
			return sprite;
		}

		/// <summary>
		/// Numbers the names from 1: Art("bottle", 9) gives "bottle 1" to "bottle 9". A count of 0
		/// gives an empty array, and a negative count throws.
		/// </summary>
		private static Sprite[] Art(string name, int count) {
			Sprite[] sprites = new Sprite[count];
			for (int i = 0; i < count; i++) {
				sprites[i] = Art(name + " " + (i + 1));
			}
			return sprites;
		}

		/// <summary>
		/// The parent is set before the position, so x and y are world coordinates that the
		/// transform turns into an offset from the parent: Month at (450, 360) under Calender at
		/// (450, 350) gets the local position (0, 10, 0).
		/// </summary>
		private static GameObject Child(GameObject parent, string name, float x, float y) {
			GameObject child = new GameObject(name);
			child.transform.parent = parent.transform;
			child.transform.position = new Vector3(x, y, 0);
			return child;
		}

		private static T Part<T>(GameObject parent, string name, float x, float y) where T : Component {
			return Child(parent, name, x, y).AddComponent<T>();
		}

		private static GameObject Screen(string name, string sprite) {
			GameObject screen = new GameObject(name);
			screen.tag = "Scene";
			screen.AddComponent<SpriteRenderer>().sprite = Art(sprite);
			return screen;
		}

		/// <summary>
		/// The script goes on after the SpriteRenderer, so a RequireComponent for SpriteRenderer on
		/// it finds this one instead of adding another.
		/// </summary>
		private static GameObject Screen<T>(string name, string sprite) where T : Component {
			GameObject screen = Screen(name, sprite);
			screen.AddComponent<T>();
			return screen;
		}

		private static GameObject PlayerPrefab() {
			GameObject player = new GameObject("Player");
			Player script = player.AddComponent<Player>();
			// Set by field name, as Unity's loader does for a serialized private field.
			typeof(Player).GetField("cash", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, StartingCash);
			return Engine.Prefab(player);
		}

		private static GameObject CitiesPrefab() {
			GameObject cities = new GameObject("Cities");
			for (int i = 0; i < Towns.Length; i++) {
				GameObject town = Child(cities, Towns[i], TOWN_POSITIONS[i].x, TOWN_POSITIONS[i].y);
				town.tag = "City";
				City city = town.AddComponent<City>();
				city.size = TOWN_SIZES[i];
				city.wealth = TOWN_WEALTH[i];
			}
			return Engine.Prefab(cities);
		}

		/// <summary>
		/// Built without Screen, so the root has the Scene tag but no SpriteRenderer, and holds one
		/// welcome sprite per town.
		/// </summary>
		private static GameObject WelcomePrefab() {
			GameObject screen = new GameObject("WelcomeScene");
			screen.tag = "Scene";
			WelcomeScreen welcome = screen.AddComponent<WelcomeScreen>();
			welcome.owstinSprite = Art("welcome to Owstin");
			welcome.wackoSprite = Art("welcome to Wacko");
			welcome.dollazSprite = Art("welcome to Dollaz");
			welcome.bluntsvilleSprite = Art("welcome to Bluntsville");
			welcome.shmorkmanSprite = Art("welcome to Shmorkman");
			welcome.murshellSprite = Art("welcome to Murshell");
			welcome.housetownSprite = Art("welcome to Housetown");
			return Engine.Prefab(screen);
		}

		private static GameObject NewsPrefab() {
			GameObject screen = Screen("NewsScene", "newspaper");
			Part<NewHeadline>(screen, "Weather", 0, 300).headlineType = NewHeadline.NewsHeadLineType.Weather;
			Part<NewHeadline>(screen, "Anger", 0, 250).headlineType = NewHeadline.NewsHeadLineType.Anger;
			Part<NewsArticle>(screen, "Article", 0, 150).articles = Art("article", 4);
			Calender(screen);
			Button(screen, ContinueButton.DownAction.GoToPotionScene, 500, 50);
			Button(screen, ContinueButton.DownAction.GoToWorldScene, 600, 50);
			return Engine.Prefab(screen);
		}

		private static void Calender(GameObject screen) {
			GameObject calender = Child(screen, "Calender", 450, 350);
			calender.AddComponent<Calender>();
			Part<TextMesh>(calender, "Month", 450, 360);
			Part<TextMesh>(calender, "Day", 450, 350);
			Part<TextMesh>(calender, "Year", 450, 340);
		}

		/// <summary>
		/// The button object is named after its action, e.g. GoToPotionScene, which is the name a
		/// typed "click GoToPotionScene" finds once the screen is live.
		/// </summary>
		private static void Button(GameObject screen, ContinueButton.DownAction action, float x, float y) {
			ContinueButton button = Part<ContinueButton>(screen, action.ToString(), x, y);
			button.downAction = action;
			button.normalTexture = Art("button");
			button.hoverTexture = Art("button hover");
			button.downTexture = Art("button down");
			// Starts on the normal sprite, so the button shows "button" before any hover or press.
			button.GetComponent<SpriteRenderer>().sprite = button.normalTexture;
		}

		private static void ScoreCard(GameObject screen) {
			GameObject card = Child(screen, "ScoreCard", 600, 400);
			// The ScoreCard is handed the Money text's GameObject, not the TextMesh component
			// itself.
			card.AddComponent<ScoreCard>().moneyValue = Part<TextMesh>(card, "Money", 610, 400).gameObject;
		}

		/// <summary>
		/// Four bottles at x = 100, 200, 300 and 400 share one array of nine sprites and get item
		/// indexes 0 to 3. buyOnClick is true on the seller's screen and false on the market
		/// counter.
		/// </summary>
		private static void Bottles(GameObject parent, bool buyOnClick, float y) {
			Sprite[] bottles = Art("bottle", 9);
			for (int i = 0; i < 4; i++) {
				PotionBottle bottle = Part<PotionBottle>(parent, "Bottle " + (i + 1), 100 + 100 * i, y);
				bottle.buyOnClick = buyOnClick;
				bottle.itemIndex = i;
				bottle.sprites = bottles;
			}
		}

		private static GameObject PotionSellerPrefab() {
			GameObject screen = Screen<PotionSellerScreen>("PotionSellerScene", "potion seller");
			Part<TextMesh>(screen, "PotionSellerHeader", 0, 350);
			Bottles(screen, true, 200);
			for (int i = 0; i < 4; i++) {
				Part<NumberOwnedTag>(screen, "Owned " + (i + 1), 100 + 100 * i, 150).itemIndex = i;
			}
			ScoreCard(screen);
			Button(screen, ContinueButton.DownAction.GoToMarketScene, 600, 50);
			return Engine.Prefab(screen);
		}

		private static GameObject MarketPrefab() {
			GameObject screen = Screen<MarketScene>("MarketScene", "market");
			MarketScene market = screen.GetComponent<MarketScene>();
			market.customer = CustomerPrefab();
			market.customersPerDay = 4;
			market.textDelay = 2;
			market.maxRageLevel = 100;
			market.displeasedRageLevel = 20;
			market.angryRageLevel = 50;
			market.furiousRageLevel = 80;
			market.mildIllnessRage = 5;
			market.moderateIllnessRage = 10;
			market.severeIllnessRage = 20;
			market.criticalIllnessRage = 40;
			market.lynchingRageLevel = 90;
			Part<TextMesh>(screen, "PotionSellerHeader", 0, 350);
			// The bottles' y of 100 is a world point, so under CounterTop at (0, 100) their local
			// positions become (100, 0) to (400, 0).
			Bottles(Child(screen, "CounterTop", 0, 100), false, 100);
			Part<MarketMessageText>(screen, "MessageBarText", 0, 20);
			ScoreCard(screen);
			return Engine.Prefab(screen);
		}

		/// <summary>
		/// Returns the component rather than the object, whose hierarchy is already out of the
		/// scene. Each part list gets three named sprites, such as "head 1" to "head 3".
		/// </summary>
		private static CustomerRenderer CustomerPrefab() {
			CustomerRenderer customer = new GameObject("Customer").AddComponent<CustomerRenderer>();
			customer.body.AddRange(Art("body", 3));
			customer.head.AddRange(Art("head", 3));
			customer.eyes.AddRange(Art("eyes", 3));
			customer.nose.AddRange(Art("nose", 3));
			customer.mouth.AddRange(Art("mouth", 3));
			customer.decor.AddRange(Art("decor", 3));
			customer.decorPieces = 2;
			Engine.Prefab(customer.gameObject);
			return customer;
		}

		private static GameObject MapPrefab() {
			GameObject screen = Screen<MapViewController>("MapView", "map");
			Texture2D cursor = new Texture2D(32, 32);
			cursor.name = "cart cursor";
			screen.GetComponent<MapViewController>().cursorTexture = cursor;
			Part<MapHeaderText>(screen, "MapHeaderText", 0, 380);
			CartImage cart = Part<CartImage>(screen, "Cart", 0, 0);
			cart.gameObject.AddComponent<SpriteRenderer>().sprite = Art("cart");
			cart.offset = new Vector3(0, 10, 0);
			ScoreCard(screen);
			Calender(screen);
			return Engine.Prefab(screen);
		}
	}
}
