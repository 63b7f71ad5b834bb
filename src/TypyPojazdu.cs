/*
 * Defines two enums that name vehicle parts and types of vehicle attributes.
 */
using UnityEngine;

public enum CzescPojazdu{
	brak = 0,
	kolo1 = 1,
	kolo2 = 2,
	cialoGlowne = 3
}

public enum TypCechyPojazdu{
	naped = 0,
	silaDopalacza = 1,
	czasDopalacza = 2,
	modyfikatorSilyNosnej = 3
}
