/*
 * Builds customer speech from fixed phrase tables. Each getter picks one entry uniformly, using an
 * int Range over the table's length. Some getters combine tables by prefixing a greeting or
 * appending a goodbye. The issue and accept templates are filled in with string.Format, so their
 * placeholders must match the arguments passed.
 */
using System;
using UnityEngine;

public class CustomerDialogueText {
	
	/// <summary>
	/// Greetings are also used as prefixes by GetFirstLine, GetDispleasedLine and GetAngryLine.
	/// </summary>
	private static readonly string[] GREETING = { "Uhm...", "Howdy!", "G'day.", "Hello.", "Greetings.", "Hey.", "'Ello!", "Hi.", "Ahoy!" };
	/// <summary>
	/// {0} receives the severity, printed by its enum name, and {1} receives the illness name.
	/// </summary>
	private static readonly string[] ISSUE = { 
		"Need sumthing for a {0} case of {1}.",
		"Lookin' fo' help with ma' {0} case o' {1}.",
		"Got some issues with a {0} case of {1}.",
		"Could use some help with a {0} case of {1}.",
		"Doc says I've got a {0} case of {1}.",
		"Gone an' got me a {0} case o' {1}.",
		"Me sick. A {0} case of {1} they say.",
		"Really suffering from my {0} case of {1}.",
		"Got a {0} case of {1}. It's pretty bad.",
		"Got a {0} case of {1}. Not sure how it happened.",
		"Got a {0} case of {1}. You're my only hope!"
	};
	
	/// <summary>
	/// Questions are plain lines with no placeholders, returned alone by GetSecondLine.
	/// </summary>
	private static readonly string[] QUESTION = {
		"Watcha got?",
		"Can ye help?",
		"Got sumthing for that?",
		"Anything you can do?",
		"Heal me?",
		"Got a flask for that?",
		"Can you save me, please?",
		"Have anything good?",
		"Is there any hope of a cure?",
		"Are you the guy?",
		"What's the best you can do?",
		"What's your top seller?",
		"Ever dealt with that type of thing before?",
		"What's the daily special?",
		"What can you do?",
		"/help"
	};
	
	/// <summary>
	/// {0} receives the potion name.
	/// </summary>
	private static readonly string[] ACCEPT = {
		"Need me sum {0} me thinks.",
		"{0}? Sounds good. Givin' it a shot!",
		"Yea, everyone be on 'bout {0}. I want in!",
		"I'll take that {0}.",
		"Hoping {0} will do the trick.",
		"Yes, {0}! That's mighty fine.",
		"Me wants {0}!",
		"Gimme {0}!",
		"{0}? Are you sure? Suppose I'll have to try.",
		"{0} you say? Well OK then.",
		"Heard that {0} is supposed to be good.",
		"I'll go for {0}. Hold the mustard.",
		"Not too sure about {0}, but don't have much of a choice."
	};
	
	/// <summary>
	/// Decline lines have no placeholder; GetDeclineLine adds a goodbye after them.
	/// </summary>
	private static readonly string[] DECLINE = {
		"No way!",
		"You're not fooling me this time.",
		"Not buying it!",
		"Nothin' for me here.",
		"Don't think any of these will help.",
		"Sorry! Not today.",
		"I'll go see Snake Oil Sally instead.",
		"Uh-uh.",
		"Nope. Not happening.",
		"I forgot my wallet at home.",
		"Coyoties ate my money."		
	};
	
	/// <summary>
	/// Goodbyes are appended by GetAcceptLine and GetDeclineLine and can also be fetched alone.
	/// </summary>
	private static readonly string[] GOODBYE = {
		"Thanks!",
		"Bye.",
		"Farewell.",
		"Adieu!",
		"Good day.",
		"Adios.",
		"C'ya!",
		"Uhm.",
		"Err.",
		"Ta!"
	};

	/// <summary>
	/// Displeased lines, like angry ones, get a greeting in front from their getter.
	/// </summary>
	private static readonly string[] DISPLEASED = {
		"The last potion you sold me didn't really help.",
		"Most have gotten unlucky the last time.",
		"I'm not feeling much better.",
		"Does these potions actually do what you say they do?",
		"Are you really *the* Snake Oil Stanley?",
		"I'm starting to get skeptical.",
		"I'm worried I may get worse again.",
		"Are you sure these work?",
		"You're not helping so far!",
		"That didn't work. Probably need something else.",
		"Are you lying to me?"
	};
	
	private static readonly string[] ANGRY = {
		"I'm far worse now! What do you put in those potions?",
		"You're not you just ripping people off, are you?",
		"I must be desperate for coming back here.",
		"It better work this time!",
		"I've just about had it with you.",
		"This is your last chance!",
		"I don't like you anymore.",
		"Don't know why I even bother.",
		"Your potion gave me new issues!",
		"You're lying to people!"
	};
	
	/// <summary>
	/// Furious and lynching lines are returned alone, with no greeting.
	/// </summary>
	private static readonly string[] FURIOUS = {
		"I'm on to you. I'll tell the sheriff!",
		"How dare ye show yer face 'round 'ere again?",
		"If I weren't so sick, I'd kick you out of town!",
		"You're a disgrace to honest snake oil salespeople!",
		"*mumbles various profanities*",
		"What's that sound that ducks make again? Anyway, that's you!",
		"Fraud! Scoundrel! Cheat! Mean words!",
		"That talking donkey is probably fake too!",
		"You suck!"
	};
	
	private static readonly string[] LYNCHING = {
		"I've got a rope with your name on it!",
		"This town's had it with you. Hope you got a strong neck.",
		"Vultures shall feast on your sorry behind.",
		"He's here! Get the pitchforks!"
	};

	public static string GetGreeting() {
		return GREETING[UnityEngine.Random.Range(0, GREETING.Length)];
	}
	
	public static string GetFirstLine(Customer.Issue issue, bool withGreeting) {
		// The issue stores an index, so this lookup needs it to lie within Illnesses.LIST.
		string illness = Illnesses.LIST[issue.GetIllness()];
		// Using String.Empty instead of a greeting leaves no leading space.
		string greeting = withGreeting ? GetGreeting() + " " : String.Empty;
		// Example: a severe issue for illness index 1, no greeting and the first template give
		// "Need sumthing for a severe case of gold fever."
		return greeting + string.Format(ISSUE[UnityEngine.Random.Range(0, ISSUE.Length)], issue.GetSeverity(), illness);
	}
	
	public static string GetSecondLine() {
		return QUESTION[UnityEngine.Random.Range(0, QUESTION.Length)];
	}
	
	public static string GetDispleasedLine() {
		return GetGreeting() + " " + DISPLEASED[UnityEngine.Random.Range(0, DISPLEASED.Length)];
	}
	
	public static string GetAngryLine() {
		return GetGreeting() + " " + ANGRY[UnityEngine.Random.Range(0, ANGRY.Length)];
	}
	
	public static string GetFuriousLine() {
		return FURIOUS[UnityEngine.Random.Range(0, FURIOUS.Length)];
	}
	
	public static string GetLynchingLine() {
		return LYNCHING[UnityEngine.Random.Range(0, LYNCHING.Length)];
	}
	
	public static string GetAcceptLine(String potionName) {
		// The goodbye is joined after a single space, so every accept line ends with a goodbye.
		return string.Format(ACCEPT[UnityEngine.Random.Range(0, ACCEPT.Length)], potionName) + " " + GetGoodbye();
	}
	
	public static string GetDeclineLine() {
		return DECLINE[UnityEngine.Random.Range(0, DECLINE.Length)] + " " + GetGoodbye();
	}
	
	public static string GetGoodbye() {
		return GOODBYE[UnityEngine.Random.Range(0, GOODBYE.Length)];
	}
}
