using UnityEngine;
using System;

public class CustomerAppearanceGenerator {
	
	public CustomerAppearance GenerateAppearance (CustomerRenderer customer) {
		CustomerAppearance appearance = new CustomerAppearance();
		// Range(1, Count) - 1 yields 0 to Count-2, so the last sprite in each list is never
		// picked.
		appearance.body = UnityEngine.Random.Range(1, customer.body.Count) - 1;
		appearance.head = UnityEngine.Random.Range(1, customer.head.Count) - 1;
		appearance.eyes = UnityEngine.Random.Range(1, customer.eyes.Count) - 1;
		appearance.nose = UnityEngine.Random.Range(1, customer.nose.Count) - 1;
		appearance.mouth = UnityEngine.Random.Range(1, customer.mouth.Count) - 1;
		
		// decorPieces must be at most 4, the length of appearance.decor.
		for (int i = 0; i < customer.decorPieces; i++) { 
			// Range(0, Count) - 1 yields -1 to Count-2; -1 leaves the slot empty.
			int decor = UnityEngine.Random.Range(0, customer.decor.Count) - 1; 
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
