/*
 * Produces random ingredient phrases. A liquid comes from one table, while a solid gets a
 * preparation word in front half of the time, for example "boiled garlic". Only the two getters
 * are public; the preparation table is reached only through GetSolid.
 */
using UnityEngine;
using System;

public class Ingredients {
	
	/// <summary>
	/// Liquids are returned as they are, never with a preparation.
	/// </summary>
	private static readonly String[] LIQUIDS = { 
		"turpentine", "mosquito blood", "salt water", "rose oil", "leech juice", "maple syrup", "bourbon", "mercury", 
		"ammonia", "tequila", "peyote tea", "grease", "children's tears", "peanut butter", "cactus wine", "rain water", 
		"milk", "moonshine", "holy water", "warm beer", "cranberry juice", "ether", "tar", "brandy", "pomace"
	};
	
	/// <summary>
	/// Used only by GetSolid, as an optional prefix word.
	/// </summary>
	private static readonly String[] PREPARATIONS = {
		"fermented", "fried", "dried", "boiled", "half digested", "medium rare", "aged", "melted", "baked", "roasted",
		"pickled", "crispy", "plain",
	};
	
	
	/// <summary>
	/// Each solid has the same chance, whether or not a preparation is added.
	/// </summary>
	private static readonly String[] SOLIDS = { 
		"red pepper", "bison fat", "rattlesnake rattle", "bluebonnet", "bat wing", "cactus needle", "prarie sand", "coyote tooth", "opossum tail", 
		"horsehair", "pig snout", "garlic", "bear claw", "toad leg", "alligator scales", "rock salt", "pine cone", "ball moss", "rhubarb leaf", "mistletoe", "acorn",
		"elderberry", "nightshade", "newt toe", "hawk feather", "owl beak", "ginger", "beetroot", "butterfly wing", "chicken egg", "deer antler", "blueberry",
		"sulphur", "digitalis", "gunpowder", "fish scales", "piece of string", "charcoal", "worn boots", "moth larvae", "eye of eagle", "oak bark", "cornmeal",
		"nitroglycerin", "playing card (ace of spades)", "playing card (jack of hearts)", "pumpkin seeds", "rooster comb", "candle wax", "vulture neck", "blackberry", 
		"potato peel", "cricket", "viper tongue", "armadillo shell", "unlabeled tin can", "unlabeled tin can (empty)", "green apple", "chocolate", "spinach", 
		"donkey manure", "dollar bill", "wanted poster", "bottle cap", "butter", "tumbleweed", "rock", "cotton candy"
	};
	
	public static string GetLiquid() {
		// Int Range excludes the upper bound Length, so every liquid can be returned.
		return LIQUIDS[UnityEngine.Random.Range(0, LIQUIDS.Length)];	
	}
	
	public static string GetSolid() {
		string solid = SOLIDS[UnityEngine.Random.Range(0, SOLIDS.Length)];
		// Range(0, 2) yields 0 or 1, giving an even chance of adding a preparation.
		if (UnityEngine.Random.Range(0, 2) == 1) {
			// The preparation and the solid are joined with a single space.
			solid = GetPreparation() + " " + solid;
		}
		return solid;
	}
	
	private static string GetPreparation() {
		return PREPARATIONS[UnityEngine.Random.Range(0, PREPARATIONS.Length)];	
	}
}
