/*
 * Picks one article sprite at random, weighting the first ten by (10 - i) squared: with three
 * sprites there are 100 + 81 + 64 entries, so the first shows 100 times in 245.
 */
using System.Collections.Generic;

using UnityEngine;

[RequireComponent (typeof (SpriteRenderer))]
public class NewsArticle : MonoBehaviour {

	public Sprite[] articles;
	
	private SpriteRenderer spriteRenderer;

	private List<Sprite> weighedArticles = new List<Sprite>();

	void Start() {
		for(int i = 0; i < articles.Length && i < 10; ++i) {
			for(int j = (10-i)*(10-i); j > 0; --j) {
				weighedArticles.Add(articles[i]);
			}
		}
		
		spriteRenderer = (SpriteRenderer) GetComponent("SpriteRenderer");
		spriteRenderer.sprite = weighedArticles[UnityEngine.Random.Range(0, weighedArticles.Count)];
	}
}
