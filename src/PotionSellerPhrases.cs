/*
 * Keeps three fixed pools of shopkeeper lines and returns one line at random from a chosen pool.
 * Each getter picks an index with Unity's integer Random.Range, whose upper bound is exclusive, so
 * every entry can be drawn and the index never passes the last element. The getters keep no
 * history, so the same line can come up on consecutive calls. Selected-item lines come back
 * unformatted, with their {0} and {1} placeholders still in place.
 */
using UnityEngine;

public class PotionSellerPhrases {
	
	/// <summary>
	/// Pool for GetRandomNoneSelectedPhrase. None of these strings contain braces, so they can be
	/// shown as they are, without a formatting step.
	/// </summary>
	private static string[] NONE_SELECTED_PHRASES = new string[]{
		"Everything you need at low low medicine.",
		"Two of these can be dangerous.",
		"Take your pick.",
		"Don't mix the potions!",
		"Fair prices. Questionable products.",
		"No pants, no service.",
		"No refunds.",
		"Is that your talking donkey?",
		"I didn't sell you these.",
		"I'm a pretty good dancer.",
		"One of these is just plain water.",
		"Got any turpentine? Asking for a friend.",
		"Stay a while and listen.",
		"Potion-shmotion.",
		"I am the egg man.",
		"I am the walrus.",
		"Choose wisely.",
		"The owls are not what they seem.",
		"Haven't I seen your face on a poster somewhere?",
		"I learned the craft from my mother. God bless her Italian soul.",
		"Very potent medicine. Can make good salesman rich!",
		"Are you still here, white man?",
		"...",
		"If you see Bob, tell him he owes me 12 bucks.",
		"No haggling, bargaining or bartering. These prices are holy!",
		"Old indian saying; 'Don't drink your own medicine.'",
		"The Talmud states that: 'Where there is hope, there is life.'",
		"You look apprehensive. I have a potion for that.",
		"Hey-a hey-a! Me, Whispy Cloud. Great healer and all that jazz...",
		"Me, great hunter. Kill twenty bison. With only a banana.",
		"I've never been to Illinois, nor have I used a loufa in that way.",
		"Life is hard for a medicine man impersonator.",
		"Please buy my potions. My platypus is a lazy has-been.",
		"Buy 20 potions or more, get 2% discount next time!",
		"So thirsty. Used water for potions. Can't drink potions.",
		"I was the first man on the moon. Learned potion-mixing from green men.",
		"I wasn't drinking that potion. I was 'tasting' it. For quality.",
		"Illness is a disease. My potions are the remedy.",
		"No prescription needed.",
		"Some of these are excellent weed killers.",
		"I sell love potions. For people who love money.",
		"Tincture. What a lovely word.",
		"Tony Tonic. He was my best customer. Got himself hanged.",
		"Ars medicina - 'the medical art,' from fem. of medicinus.",
		"It's 'preventive' medicine."
	};
	
	/// <summary>
	/// Every entry uses both {0} and {1}, so string.Format needs two arguments and throws
	/// FormatException with only one. Most entries put a literal "$" before {1}, and the rest
	/// follow it with a currency word, so the price is expected as a bare number. For example,
	/// "{0}. {1} clams." formatted with "Tonic" and 5 gives "Tonic. 5 clams."
	/// </summary>
	private static string[] SELECTED_ITEM_PHRASES = new string[]{
		"{0}. Cures most illness. Only ${1}.",
		"What's {0} used for again? Costs ${1}.",
		"I'm the last maker of {0}, not sure why. It's ${1}.",
		"Never tried {0} but I've been told it's the best. ${1}.",
		"{0}. May contain nuts. Costs ${1}.",
		"Mmmm... good ol' {0}. That'll be ${1}.",
		"{0}. I've pretty much stopped trying. Gimme ${1}.",
		"Everyone needs some {0} in their lives. ${1}.",
		"{0}. Probably shouldn't drink it. ${1}",
		"{0}. Don't get it in your eyes! ${1}.",
		"{0}. Mostly harmless. Yours for ${1}.",
		"{0}. Don't remember making this... ${1}... I guess.",
		"{0}. Does many things. Healing not included. ${1}.",
		"{0}. Secret recipe. Only ${1}.",
		"What? Oh, {0}. Right, right. ${1}?",
		"My personal favorite? {0}, obviously. Yours for ${1}.",
		"{0}. As good as it sounds. Will cost you ${1}.",
		"{0}. Tastes like chicken. Cost like ${1}.",
		"{0}. Wouldn't smell it. Just give me ${1}.",
		"{0}. It's all in the name. ${1} is the price.",
		"{0}. Banned in twelve states. ${1}, no discount.",
		"{0}. Banned in Norway. ${1}, it's worth it.",
		"Once tried {0}. I did not sleep for days. ${1}.",
		"I once sold some {0} to the man in the moon. ${1}.",
		"{0}. Can't touch this. Costs ${1}.",
		"{0}. Doesn't work on wood. Only ${1}.",
		"Special deal; buy 3 {0} for the price of ${1} each!",
		"Extra strong {0} for only ${1}!",
		"{0}. Patient almost guaranteed to survive. ${1}.",
		"{0}. {1} bucks.",
		"{0}. {1} smackaroons.",
		"{0}. {1} big ones.",
		"{0}. {1} greens.",
		"{0}. {1} clams.",
		"{0}. {1} dollarongas.",
		"{0}. ${1}. No checks.",
		"{0}. {1} old white guys.",
		"{0}. {1} cabbages.",
		"{0}. {1} mazumas.",
		"Wonderful {0}, for wonderful price of ${1}.",
		"Strong medicine. {0}. ${1}.",
		"It's called {0}. {1} bucks.",
		"{0}. {1} lizards."
	};
	
	/// <summary>
	/// The trailing comma after the last string is legal in a C# array initializer and does not add
	/// an empty entry.
	/// </summary>
	private static string[] TOO_EXPENSIVE_ITEM_PHRASES = new string[]{
		"Not enough dough, friend.",
		"You lack the means.",
		"Sorry, no can do.",
		"Come back when you have the cash.",
		"Not enough coin in your purse.",
		"Pfft... What do you take me for? A cheap fraud?",
		"I misjudged you.",
		"This is not a charity.",
		"I need to eat too you know.",
		"Nope. Clearly not for you.",
		"You got an expensive taste. Too expensive.",
		"Forget it!",
		"Uh-uh. Not happening.",
	};
	
	/// <summary>
	/// With Random.Range(0, Length), a 45-entry pool yields an index from 0 to 44. An empty pool
	/// would make Range(0, 0) return 0, and the indexing would then throw.
	/// </summary>
	public static string GetRandomNoneSelectedPhrase() {
		return NONE_SELECTED_PHRASES[Random.Range(0, NONE_SELECTED_PHRASES.Length)];
	}
	
	/// <summary>
	/// Returns the raw template, so the caller still has to fill in the name and the price.
	/// </summary>
	public static string GetRandomSelectedPhrase() {
		return SELECTED_ITEM_PHRASES[Random.Range(0, SELECTED_ITEM_PHRASES.Length)];
	}

	public static string GetRandomTooExpensivePhrase() {
		return TOO_EXPENSIVE_ITEM_PHRASES[Random.Range(0, TOO_EXPENSIVE_ITEM_PHRASES.Length)];
	}
}
