/*
 * A plain record of one potion offer: name, cost price, which bottle sprite to show and the issue
 * it causes once sold, plus a random pick from a fixed list of names.
 */
using System;

using UnityEngine;

public class Potion {

	private static readonly string[] NAMES = new string[] {
		"Snake Oil",
		"Tanglefoot",
		"Green Azoth",
		"Bottled Genie",
		"Tarantula Juice",
		"Duck Noise Remedy",
		"Drink-And-Be-Well",
		"Oasis Water",
		"Cleansing Light",
		"Cure 3",
		"Absolut Frippery",
		"White Elephant",
		"Thou Artasucker",
		"Hype Tonic",
		"Sky Tears",
		"The Antidote",
		"Allswell Now",
		"Sunshine Formula",
		"N.O. Solution",
		"Troll Sweat",
		"Golden Honeybrew",
		"Teutonic Tonic",
		"Dose of Ooze",
		"Smelly Brew",
		"Spunky Spirit",
		"Funky Spirit",
		"Mean Cream",
		"Commotion Lotion",
		"Oinkment",
		"Smoother Soother",
		"Elixir of Torment",
		"Heartstopper",
		"Fairy Juice",
		"Disaster Dram",
		"Deluge Laxative",
		"Wishing Well Mix",
		"Inky Drinky",
		"Eldermerry Dose",
		"Allnight Oil",
		"Sideeffect Elixir",
		"Your Worst Enema",
		"FidgetFix",
		"Crazy Loonfuls",
		"Wholly Grain",
		"Goblin Goblet",
		"Artery Flush",
		"Lead'n'Mercury",
		"Pungent Demulcent",
		"Mug o' Slugs",
		"Evergulp",
		"Final Solution",
		"Cure-em-all",
		"Purse Relief",
		"Pseudoceutical",
		"Widow's Friend",
		"Youthanasia",
		"Kingkongcoction",
		"Haxxine",
		"Problemsolvent",
		"Headication",
		"Killyakwik",
		"Notsogood Brew"
	};

	public string name;
	public float price;
	/// <summary>
	/// Index into the sprites array of PotionBottle.
	/// </summary>
	public int bottle;
	/// <summary>
	/// Becomes the buyer's new issue, with a random severity, after a sale in MarketScene.
	/// </summary>
	public int causes;

	public Potion(string name, float price, int bottle, int causes) {
		this.name = name;
		this.price = price;
		this.bottle = bottle;
		this.causes = causes;
	}
	
	/// <summary>
	/// Random.Range with int bounds excludes the upper bound, so every name can come out, each
	/// equally likely, and repeats are possible.
	/// </summary>
	public static string GetRandomPotionName() {
		return NAMES[UnityEngine.Random.Range(0, NAMES.Length)];
	}
}
