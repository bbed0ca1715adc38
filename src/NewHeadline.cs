/*
 * Fills a newspaper headline once, at start, from the player's state: a weather line indexed by
 * today's weather value, or a rage line indexed by the current city's total rage and formatted
 * with the city's name. In both lists higher values pick later entries.
 */
using UnityEngine;

[RequireComponent (typeof (TextMesh))]
public class NewHeadline : MonoBehaviour {

	public NewsHeadLineType headlineType;

	public enum NewsHeadLineType {
		Anger,
		Weather
	}
	
	private TextMesh textMesh;
	
	private static string[] WEATHER_STRINGS = {
		"Weather: Perfect for picnics!",
		"Weather: Sunny, sunny, sunny.",
		"Weather: Great for walkies.",
		"Weather: One small cloud, otherwise sun.",
		"Weather: Breezy, fair and a few clouds.",
		"Weather: Overcast with chance of sun.",
		"Weather: Cloudy but warm.",
		"Weather: Light drizzle at times.",
		"Weather: Foggy.",
		"Weather: Some rain. Some wind. No fun.",
		"Weather: Strong winds, and cloudy.",
		"Weather: Rain. No sun. My girl left. Got no money, only blues.",
		"Weather: Cold and wet, like a penguin.",
		"Weather: Heavy rain, cold. Stay home.",
		"Weather: DON'T GO OUTSIDE! Storm today!",
		"Weather: Blizzard expected. Blizzard everywhere. So blizzard.",
		"Weather: Cataclysmic. Volcanoes, earth quakes. The end is nigh."
	};
	
	private static string[] RAGE_PHRASES = {
		"Snake Oil Stanley's stuff is better than antibiotics!",
		"Finally in {0}; real remedies for fake illness. Buy now!",
		"Economy is on the rise. Sales are good, claims mayor of {0}.",
		"Doctors now superfluous. Medicine heal everything!",
		"Recent tax returns promise good business for retail.",

		"'I got poisoned!', claims {0} weirdo.",
		"Vendors are reminded to request sales permits in {0}.",
		"Famous traveling sales person in {0}!",
		"'Prices of potions are too high', says prominent citizen.",
		"{0} miners suffer scrotum scabs. Prostitutes or potions?",

		"Mayor of {0} urges citizens to avoid weird brews.",
		"Where are all the dogs? Suspected conspiracy.",
		"One person dead from drinking baldness potion.",
		"'We must avoid medicine and other science', says pastor.",
		"Dodgy business practices. Citizens sick from buying bad potions.",

		"Warning: Beware of dishonest sales persons in {0}.",
		"Infamous 'Snake Oil Stanley' seen in {0}. Avoid this person.",
		"Extra extra! {0}'s hardware store having pitchfork sale.",
		"Unruly citizens demand action. No more potions!",
		"Undertaker dead by disease. Corpses piling up.",
		
		"Hospital full. Shops closed. Mayor declares emergency.",
		"Angry mobs roam {0}. Who spreads disease in our town?",
		"Wanted: Snake Oil Stanley. $500.",
		"Wanted: Snake Oil Stanley. $1 000.",
		"Wanted, dead or alive: Snake Oil Stanley. $5 000.",
		"Wanted, dead or alive: The hated Snake Oil Stanley. $10 000.",
		"Wanted, dead: 'Scourge of Haxxas' - Snake Oil Stanley. $100 000."
	};

	void Start () {
		textMesh = GetComponent<TextMesh>();

		Player player = GameObject.Find("Player").GetComponent<Player>();
		if(headlineType == NewsHeadLineType.Weather) {
			// Weather lies in 0 to 1 and scales by Length - 1 = 16: 0 gives the first line, 0.5
			// gives index 8, and only exactly 1 reaches the last; values near 0.5 come up most
			// often.
			textMesh.text = WEATHER_STRINGS[(int)(player.GetWeather() * (WEATHER_STRINGS.Length-1))];
		}
		else if(headlineType == NewsHeadLineType.Anger) {
			// Total rage of 200 or more counts as full, and the cap below 1 keeps the index under
			// 27. Rage 100 gives 0.5 * 27 = 13.5, index 13; rage 250 gives 0.9999 * 27 = 26.99,
			// index 26, the last. {0} in a phrase becomes the city's name; phrases without it
			// ignore the argument.
			float rageProcent = player.currentCity.GetComponent<City>().GetTotalRage()/(200f);
			rageProcent = Mathf.Min(rageProcent, 0.9999f);
			textMesh.text = string.Format(RAGE_PHRASES[(int)(rageProcent * (RAGE_PHRASES.Length))], player.currentCity.name);
		}
	}
}
