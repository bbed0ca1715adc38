/*
 * Holds the fixed list of illness names. Illnesses are passed around as indices into LIST, so
 * reordering or removing entries changes what stored indices mean. GetRandom returns a uniformly
 * chosen index from 0 to LIST.Length - 1.
 */
using UnityEngine;

public class Illnesses
{
	/// <summary>
	/// Read directly by CustomerDialogueText to turn an issue's index into text.
	/// </summary>
	public static readonly string[] LIST = 
	{
		"hypocondria", "gold fever", "tennis elbow", "arthritis", "horse allergy", "back pain", "chickenpox", "dizziness", 
		"gout", "head lice", "scabies", "rabies", "shingles", "insomnia", "sore throat", "vertigo", "acne", "bad breath",
		"sprained ankle", "dislocated shoulder", "dandruff", "dyslexia", "flu", "cold", "soar throat", "scarlet fever",
		"nearsightedness", "poor sense of direction", "gimpy leg", "narcolepsy", "irritable bowel syndrome", "constapation",
		"vampirism", "lycantrophy", "immortality", "monogamy", "sobriety", "the shakes", "torette's syndrome", 
		"phantom pain", "restless legs", "alien hand syndrome", "mouse arm", "aboulomania",
		"megalomania", "cleptomania", "schizophrenia", "boanthropy", "autophagia", "agoraphobia", "auto asphyxia",
		"erotomania", "hypertrichosis", "arithmophobia", "arachibutyrophobia", "exploding head syndrome", 
		"empirism", "galactorrhea", "trench foot", "collywobbles", "supernumerary nipple syndrome", 
		"wandering womb", "nintendonitis", "dengue fever", "boogie fever", "the blues", "scurvy", "black plague",
		"mange", "voodoo curse", "heartbreak", "heartache", "toothache", "ambidextrousness", "baldness", "lazy eye",
		"wooziness", "under the weather", "vulture neck", "frostbite"
	};
	
	/// <summary>
	/// Int Range excludes LIST.Length, so the index is always valid for LIST.
	/// </summary>
	public static int GetRandom () {
		return UnityEngine.Random.Range(0, LIST.Length);	
	}
	
}
