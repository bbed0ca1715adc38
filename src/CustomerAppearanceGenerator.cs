using UnityEngine;
using System;

public class CustomerAppearanceGenerator {
	
	public CustomerAppearance GenerateAppearance (CustomerRenderer customer) {
		CustomerAppearance appearance = new CustomerAppearance();
		// Int Range excludes the maximum, so every sprite in each list can be picked.
		appearance.body = UnityEngine.Random.Range(0, customer.body.Count);
		appearance.head = UnityEngine.Random.Range(0, customer.head.Count);
		appearance.eyes = UnityEngine.Random.Range(0, customer.eyes.Count);
		appearance.nose = UnityEngine.Random.Range(0, customer.nose.Count);
		appearance.mouth = UnityEngine.Random.Range(0, customer.mouth.Count);
		
		// decorPieces must be at most 4, the length of appearance.decor.
		for (int i = 0; i < customer.decorPieces; i++) { 
			// Range(0, Count + 1) - 1 yields -1 to Count-1; -1 leaves the slot empty.
			int decor = UnityEngine.Random.Range(0, customer.decor.Count + 1) - 1; 
			if (decor != -1) {
				appearance.decor[i] = decor;
				// A decor matching the previous slot is dropped to avoid drawing the same piece
				// twice in a row.
				if (i != 0 && appearance.decor[i - 1].Equals(decor)) {
					appearance.decor[i] = -1;
				}
			} else {
				appearance.decor[i] = -1;
			}
		}
		return appearance;
	}
}
