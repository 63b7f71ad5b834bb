/*
 * Flies a 2D car off a jump. Before the first ground contact, Update turns keyboard, touch or, in
 * pokazowka mode, an autopilot into a steering value kierunekObrotu and into boost requests.
 * FixedUpdate turns these into wheel drive, body torque, boost thrust and a drag and lift force
 * computed from the velocity relative to the scene's wind. Contacts arrive through ladowanie and
 * koniecLadowania; the first one freezes input, starts slow motion and opens a window that keeps
 * the shortest distance for LogikaSceny.
 */
using UnityEngine;
using System;
using System.Collections;

public class SterowaniePojazdu : MonoBehaviour {
		
	/// <summary>
	/// The boost length is counted in FixedUpdate steps, not seconds.
	/// </summary>
	public int czasDopalacza = 100;
	public int silaDopalacza = 4000;
	public int silaNapedu = 50;
	public int sterownosc = 10000;
	private bool dopalaczDziala;
	private int pozostalyCzasDopalacza;
	private int iloscDopalaczy = 1;
	private int iloscPozostalychDopalaczy;

	public float szerokoscPojazdu = 2;
	public float dlugoscPojazdu = 6;
	public float wysokoscPojazdu = 2;

	public float minimalnyWspolczynnikOporu = 0.4f;
	public float maksymalnyWspolczynnikOporu = 1.4f;
	public float modyfikatorSilyNosnej = 1.25f;

	public GameObject samochod;
	public GameObject kolo1;
	public GameObject kolo2;
	public GameObject dopalacz;

	private bool kolo1NaZiemi;
	private bool kolo2NaZiemi;
	private bool samochodNaZiemi;

	public ParticleSystem generatorDymkow;

	public ParticleSystem efektWyjsciaZProgu;
	public ParticleSystem efektDobregoLadowaniaKolo1;
	public ParticleSystem efektDobregoLadowaniaKolo2;
	public ParticleSystem efektZlegoLadowania;
	public LogikaSceny logikaSceny;

	private bool bylJuZPierwszyKontaktZZiemia;
	private float odlegloscSkoku;
	/// <summary>
	/// Starts high so the bad-landing check passes on the first contact, before
	/// odliczanieCzasuPomiaru sets it to 5.
	/// </summary>
	private int licznikPomiaruOdleglosci = 100;

	private float szerokoscEkranu;
	private float kierunekObrotu;

	public Transform poczatekSkoczni;
	public Transform rozmiarSkoczni;

	public bool pokazowka;
	private bool poWyjscuZProgu;

	public AudioClip[] zderzenia;
	public AudioClip[] piskiOpon;
	public AudioClip dopalaczClip;
	public AudioClip startClip;
	public AudioClip runningClip;

	static private bool zwalnianieCzasu;

	// Use this for initialization
	void Start () {

		// The time scale is global, so a run cut off during slow motion would leave the next one
		// slowed.
		Time.timeScale = 1;

		// Ustawienie ilości dopalaczy dostepnych do wykorzystania
		iloscPozostalychDopalaczy = this.iloscDopalaczy;

		// Dopalacz na poczatku nie dziala
		dopalacz.SetActive(false);

		// Wlaczenie generatora pylu
		if(generatorDymkow != null) {
			generatorDymkow.enableEmission = true;
		}

		bylJuZPierwszyKontaktZZiemia = false;
		poWyjscuZProgu = false;

		// Pobranie szerokosci ekranu
		szerokoscEkranu = Screen.width;

		// Wyzerowanie kierunku nacisniecia
		kierunekObrotu = 0;

		// Zwiekszenie inercji kol, zeby stabilniej jezdzilo po wirtualnej ziemi
		CircleCollider2D colider = (CircleCollider2D) kolo1.rigidbody2D.collider2D;
		// Both wheels take their inertia from the first wheel's radius, so the two wheels are
		// assumed to be the same size.
		kolo1.rigidbody2D.inertia = colider.radius * 4;
		kolo2.rigidbody2D.inertia = colider.radius * 4;

		// Ustawienie warstwy renderowania efektów na wyszszą
		efektDobregoLadowaniaKolo1.renderer.sortingLayerName = "Efekty Skoku";
		efektDobregoLadowaniaKolo2.renderer.sortingLayerName = "Efekty Skoku";
		efektZlegoLadowania.renderer.sortingLayerName = "Efekty Skoku";
		efektWyjsciaZProgu.renderer.sortingLayerName = "Efekty Skoku";

		// Zapalenie silnika: scena odtwarza wiatr i dzwiek silnika
		logikaSceny.odtworzSciezkeTla();
	}
	
	// Update is called once per frame
	void Update () {
		// After touchdown steering input is ignored, and FixedUpdate also zeroes kierunekObrotu
		// from then on.
		if (bylJuZPierwszyKontaktZZiemia) {
			return;
		}

		float kat;
		float angle;
		Vector2 wektorJazdy;
		Vector2 sklowanyWektorPredkosci;

		// Funkcje odpowiadające za obslugiwanie pokazowki
		if(pokazowka) {
			if(samochod.transform.position.x > poczatekSkoczni.position.x - 15) {
				if(!dopalaczDziala && iloscPozostalychDopalaczy > 0 ) {
					wlaczDopalacz();
				}
				
				// Obrócenie o kąt
				kat = samochod.transform.eulerAngles.z;
				
				// Zmiana kąta na wektor jednostkowy
				angle = kat * Mathf.Deg2Rad;
				// Unit vector along the car's heading, taken from its z rotation; 0 degrees points
				// along +x.
				wektorJazdy = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
				
				// Wyliczenie aktualnie wykonywanego ruchu
				sklowanyWektorPredkosci = samochod.rigidbody2D.velocity;
				Vector2 wiatr = logikaSceny.dajWektorWiatru();
				sklowanyWektorPredkosci = sklowanyWektorPredkosci - wiatr;
				
				// Signed angle between airflow and heading in degrees. Vector2.Angle gives 0 to
				// 180, and the sign turns negative when the heading lies clockwise of the
				// velocity.
				float roznica = Vector2.Angle(sklowanyWektorPredkosci, wektorJazdy);
				if(czyPunktJestPoPrawej(Vector3.zero, sklowanyWektorPredkosci, wektorJazdy)) {
					roznica = -roznica;
				}
				
				bool obrocWLewo = false, obrocWPrawo = false;
				// The autopilot holds the angle between 11.5 and 13 degrees. Above that band
				// steering steps toward -0.1, and below it toward +0.1. Inside the band the value
				// decays.
				if(roznica > 13) {
						obrocWLewo = true;
						if(kierunekObrotu > -0.1f) {
							kierunekObrotu -= 0.05f;
						} else {
							kierunekObrotu = -0.1f;
						}
				} else if (roznica < 11.5) {
						obrocWPrawo = true;
						if(kierunekObrotu < 0.1f) {
							kierunekObrotu += 0.05f;
						} else {
							kierunekObrotu = 0.1f;
						}
				}
				
				
				// Jeżeli nie obracano wczesniej w zadna strone to zerujemy obrot
				if(!obrocWPrawo && !obrocWLewo && kierunekObrotu < 0.05f && kierunekObrotu > -0.05f) {
					kierunekObrotu = 0;
				}
				
				// Zerowanie obrotu
				if(!obrocWPrawo && kierunekObrotu > 0.05f) {
					kierunekObrotu -= 0.05f;						
				}
				if(!obrocWLewo && kierunekObrotu < -0.05f) {
					kierunekObrotu += 0.05f;						
				}
				
			}
			return;
		}


		/* Wykrywanie czy użytkownik chce użyć dopalacza */
		if (Input.GetButtonDown("Jump") && !dopalaczDziala && iloscPozostalychDopalaczy > 0 && Time.timeScale > 0) {
				wlaczDopalacz();
		}
		
		float horizontal = Input.GetAxis("Horizontal");
		
		// Jeżeli wykryto klawiature to interesuje nas tylko strona w która wciśnięty jest klawisz
		if(horizontal != 0) {
			// The keyboard overrides touch. Right gives negative steering, which the body torque
			// turns clockwise.
			kierunekObrotu = -horizontal;
		// Jeżeli nie wykryto klawiatury to interesują nas dotyki lub emulacja myszki
		} else {
			
			// Boolean na potrzeby granicznych przypadków odnośnie lewej krawędzi okna
			bool jestDotyk = false;
			
			bool lewyDotyk = false, prawyDotyk = false;
			
			// Jeżeli jest pauza to ignorujemy dotyki
			if (Time.timeScale == 0) {
				// While paused, touches are skipped and kierunekObrotu keeps its value instead of
				// decaying.
				return;
			}
			
			// Zaczynamy odczytywać wszystkie dotknięcia
			int iloscDotkniec = Input.touchCount;
			for(int i = 0; i < iloscDotkniec; i++) {
				Touch dotyk = Input.GetTouch(i);
				
				// Jeśli wykryte dotknięcie to prawa strona
				if (!prawyDotyk) {
					// A touch in the right quarter of the screen ramps steering toward -1 by 0.05
					// per frame, so it takes 20 frames from zero. Only one right touch counts per
					// frame.
					if(dotyk.position.x > szerokoscEkranu * 0.75f) {
						prawyDotyk = true;
						if(kierunekObrotu > -1) {
							kierunekObrotu -= 0.05f;
						} else {
							kierunekObrotu = -1;
						}
					}
				}
				
				// Jeśli wykryte dotknięcie to lewa strona
				if (!lewyDotyk) {
					// A touch in the left quarter mirrors this, ramping toward +1.
					if(dotyk.position.x < szerokoscEkranu/4) {
						lewyDotyk = true;
						if(kierunekObrotu < 1) {
							kierunekObrotu += 0.05f;
						} else {
							kierunekObrotu = 1;
						}
					}
				}
				
				// Jeśli wykryte dotknięcie to linia środkowa
				if(dotyk.position.x > szerokoscEkranu/4) {
					if(dotyk.position.x < szerokoscEkranu * 0.75f) {
						if(jestDotyk == false && dotyk.phase == TouchPhase.Began) {
							jestDotyk = true;
							if(!dopalaczDziala && iloscPozostalychDopalaczy > 0 ) {
								wlaczDopalacz();
							}
						}
					}
				}
				
			}
			
			// Jeżeli nie obracano wczesniej w zadna strone to zerujemy obrot
			if(!prawyDotyk && !lewyDotyk && kierunekObrotu < 0.05f && kierunekObrotu > -0.05f) {
				kierunekObrotu = 0;
			}
			
			// Zerowanie obrotu
			if(!lewyDotyk && kierunekObrotu > 0.05f) {
				kierunekObrotu -= 0.05f;						
			}
			if(!prawyDotyk && kierunekObrotu < -0.05f) {
				kierunekObrotu += 0.05f;						
			}
			
		}	
	}

	private void wlaczDopalacz() {
		// The looping boost sound source is added once, and later boosts reuse it.
		if(!pokazowka && DaneGlobalne.czyDzwiekJestWlaczony() && dopalaczClip != null && dopalacz.audio == null) {
			dopalacz.AddComponent("AudioSource");
			dopalacz.audio.clip = dopalaczClip;
			dopalacz.audio.loop = true;
			dopalacz.audio.volume = 1;
			dopalacz.audio.pitch = 0.95f;
		}
		dopalaczDziala = true;
		pozostalyCzasDopalacza = czasDopalacza;
		dopalacz.SetActive(true);
		if(dopalacz.audio != null) {
			dopalacz.audio.Play();
		}

		if (generatorDymkow != null) {
			generatorDymkow.enableEmission = false;
		}
	}

	private void wylaczDopalacz() {
		if(!pokazowka && DaneGlobalne.czyDzwiekJestWlaczony() && dopalacz.audio != null) {
			dopalacz.audio.Stop();
		}
		dopalaczDziala = false;
		// Runs when the timer reaches zero in FixedUpdate. With one boost per run the count drops
		// to 0 and no further boost can start.
		iloscPozostalychDopalaczy--;
		dopalacz.SetActive(false);

		if (generatorDymkow != null) {
			generatorDymkow.enableEmission = true;
		}

	}
	
	void FixedUpdate () {
		if(poczatekSkoczni == null) {
			return;
		}

		// Before touchdown the wheels are driven while the car is left of the ramp start, and the
		// first step past it plays the take-off effect once. After touchdown and past
		// rozmiarSkoczni + 10, drag is 0.4 while any part touches the ground.
		if(!bylJuZPierwszyKontaktZZiemia) {
			if(samochod.transform.position.x < poczatekSkoczni.position.x) {
				kolo1.rigidbody2D.AddTorque(-silaNapedu);
				kolo2.rigidbody2D.AddTorque(-silaNapedu);
			} else if (!poWyjscuZProgu) {
				poWyjscuZProgu = true;
				if(!pokazowka) {
					efektWyjsciaZProgu.Play();
				}
			}
			
			samochod.rigidbody2D.AddTorque(sterownosc * kierunekObrotu);
		} else if (samochod.transform.position.x > rozmiarSkoczni.position.x + 10) {
			if(kolo1NaZiemi || kolo2NaZiemi || samochodNaZiemi) {
				samochod.rigidbody2D.drag = 0.4f;
			} else {
				samochod.rigidbody2D.drag = 0;			
			}
			
			kierunekObrotu = 0;
		} else {
			kierunekObrotu = 0;
		}

		// Spin is capped at ±60 degrees per second, both in flight and after landing.
		if(samochod.rigidbody2D.angularVelocity > 60) {
			samochod.rigidbody2D.angularVelocity = 60;
		} else if (samochod.rigidbody2D.angularVelocity < -60) {
			samochod.rigidbody2D.angularVelocity = -60;
		}

		/* Wydluzanie skoku za pomoca dopalacza */
		float kat = samochod.transform.eulerAngles.z;
		float angle = kat * Mathf.Deg2Rad;
		Vector2 wektorPtaszka = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
		if(pozostalyCzasDopalacza > 0) {
			// Scaling by silaDopalacza keeps the direction, so the angle computed below is
			// unaffected by the boost.
			wektorPtaszka = wektorPtaszka * silaDopalacza;
			samochod.rigidbody2D.AddForce(wektorPtaszka);
			pozostalyCzasDopalacza--;
			if(pozostalyCzasDopalacza == 0) {
				wylaczDopalacz();
			}
		}
		
	
		// Wyliczenie aktualnie wykonywanego ruchu
		Vector2 wektorPredkosci = samochod.rigidbody2D.velocity;
		Vector2 wiatr = logikaSceny.dajWektorWiatru();
		wektorPredkosci = wektorPredkosci - wiatr;

		float wspolczynnikSkosu;
		float roznica = Vector2.Angle(wektorPredkosci, wektorPtaszka);
		if(czyPunktJestPoPrawej(Vector3.zero, wektorPredkosci, wektorPtaszka)) {
			roznica = -roznica;
		}
		// Angle of attack in radians, from -π to π.
		wspolczynnikSkosu = roznica * Mathf.Deg2Rad;

		int x, y;
		if(wektorPredkosci.x < 0) {
			x = -1;
		} else {
			x = 1;
		}

		if(wektorPredkosci.y < 0) {
			y = -1;
		} else {
			y = 1;
		}

		// Each component is squared keeping its sign, so (-3, 2) becomes (-9, 4).
		wektorPredkosci.x *= wektorPredkosci.x * x;
		wektorPredkosci.y *= wektorPredkosci.y * y;

		// The squared velocity turned 90 degrees counterclockwise gives the lift direction.
		Vector2 sile = new Vector2(-wektorPredkosci.y, wektorPredkosci.x);

		// Oblicz dlugosc calej krawedzi pojazdu
		float dlugoscKrawedzi = dlugoscPojazdu * szerokoscPojazdu;

		// Oblicz powierzchnie srodka pojazdu
		float powierzchniaSrodka = 	(Mathf.Sin(wspolczynnikSkosu) * dlugoscPojazdu + Mathf.Sin(Mathf.PI/2 - wspolczynnikSkosu)  * wysokoscPojazdu)	* szerokoscPojazdu;
		
		// Oblicz wspolczynnik kwadratowego oporu (opor rozny wzdluz i wszerz)
		float wspolczynnikOporu = maksymalnyWspolczynnikOporu - minimalnyWspolczynnikOporu;
		// The coefficient runs from its minimum at zero angle to its maximum at 90 degrees (0.4
		// and 1.4 by default). The frontal area above goes from height × width (4) to length ×
		// width (12).
		wspolczynnikOporu *= Mathf.Sin(wspolczynnikSkosu);
		wspolczynnikOporu += minimalnyWspolczynnikOporu;

		// Oblicz wspolczynnik sily nosnej
		float silaNosna = 0;
		float wspolczynnikEwentualnejModyfikacji = modyfikatorSilyNosnej;
		// Within ±0.4 rad the lift curve is steeper and the modifier is raised by 0.25. At 10
		// degrees this gives sin(75°) × 1.5 ≈ 1.45, and at 0 degrees about 0.13.
		if(wspolczynnikSkosu < 0.4 && wspolczynnikSkosu > -0.4 || wspolczynnikSkosu > 340 * Mathf.PI/180) {
			wspolczynnikEwentualnejModyfikacji += 0.25f;
			silaNosna = Mathf.Sin(wspolczynnikSkosu * 7 + 5 * Mathf.PI/180) * wspolczynnikEwentualnejModyfikacji;
		} else {
			silaNosna = Mathf.Sin(wspolczynnikSkosu * 2 - 3 * Mathf.PI/180) * wspolczynnikEwentualnejModyfikacji;
		}

		// Lift scales with length × width and half the lift factor; drag scales with area,
		// coefficient and a half, and opposes the flow.
		sile = sile * dlugoscKrawedzi;
		sile = sile * silaNosna;
		sile = sile / 2;

		wektorPredkosci = wektorPredkosci * powierzchniaSrodka;
		wektorPredkosci = wektorPredkosci * wspolczynnikOporu;
		wektorPredkosci = wektorPredkosci / 2;
		wektorPredkosci = wektorPredkosci * -1;


		// Worked example at zero angle with airflow (10, 0): the squared vector (100, 0) gives
		// lift (0, ≈78) and drag (-80, 0).
		samochod.rigidbody2D.AddForce(wektorPredkosci + sile);


	}

	/// <summary>
	/// Orientation determinant of three points. With p1 at the origin it is the 2D cross product
	/// p2.x × p3.y - p3.x × p2.y.
	/// </summary>
	private float det (Vector3 p1, Vector3 p2, Vector3 p3) {
		 return p1.x * p2.y + p2.x * p3.y + p3.x * p1.y - p3.x * p2.y - p1.x * p3.y - p2.x * p1.y;
	}

	/// <summary>
	/// True when p3 lies clockwise of p2 as seen from p1, which makes the callers' angles negative.
	/// </summary>
	private bool czyPunktJestPoPrawej(Vector3 p1, Vector3 p2, Vector3 p3) {
		if(det(p1, p2, p3) < 0) {
			return true;
		} else {
			return false;
		}
	}

	/// <summary>
	/// Called per part on contact, with the current distance. Wheels play their effect when
	/// ladowanieCzesci returns true. If the body hits while a wheel is up and the window is still
	/// open, the bad-landing effect is placed at the contact point in car-local space.
	/// </summary>
	public void ladowanie(float odleglosc, GameObject wyzwalacz, Collision2D kolizja) {

		if(wyzwalacz == kolo1) {
			if (logikaSceny.ladowanieCzesci(CzescPojazdu.kolo1) && !pokazowka) {
				efektDobregoLadowaniaKolo1.Play();
			}
			kolo1NaZiemi = true;
		} else if (wyzwalacz == kolo2) {
			if (logikaSceny.ladowanieCzesci(CzescPojazdu.kolo2) && !pokazowka) {
				efektDobregoLadowaniaKolo2.Play();
			}
			kolo2NaZiemi = true;
		} else if (wyzwalacz == samochod) {
			if (logikaSceny.ladowanieCzesci(CzescPojazdu.cialoGlowne)) {
				if(!kolo1NaZiemi || !kolo2NaZiemi) {
					if(licznikPomiaruOdleglosci > 0 && !pokazowka) {
						// Odwracamy aktualne wspolrzedne kontaktu (poczatek ukladu wspolrzednych kontakt), otrzymamy miej wiecej (0, -promien)
						Vector3 punktKontaktu = new Vector3( kolizja.contacts[0].point.x, kolizja.contacts[0].point.y, 0);
						punktKontaktu = samochod.transform.InverseTransformPoint(punktKontaktu);

						// Oraz ustawiamy odpowiednio efekt zlego ladowania w miejscu uderzenia o ziemie
						efektZlegoLadowania.transform.localPosition = punktKontaktu;
						efektZlegoLadowania.Play();
					}
				}
			} 
			samochodNaZiemi = true;
		}

		// The first contact locks input, starts slow motion and opens the window. Later contacts
		// inside the window can only lower the recorded distance.
		if (!bylJuZPierwszyKontaktZZiemia) {
			bylJuZPierwszyKontaktZZiemia = true;
			if(!pokazowka) {
				StartCoroutine("obslugaSlowMontionPrzyLadowaniu");
			}
			odlegloscSkoku = odleglosc;
			wyslijZaokraglonaWartoscDlugosciSkoku();
			StartCoroutine("odliczanieCzasuPomiaru");
		} else {
			if(licznikPomiaruOdleglosci > 0) {
				if (odleglosc < odlegloscSkoku) {
					odlegloscSkoku = odleglosc;
					wyslijZaokraglonaWartoscDlugosciSkoku();
				}
			}
		}
	}

	public void koniecLadowania(GameObject wyzwalacz){
		if(wyzwalacz == kolo1){
			kolo1NaZiemi = false;
		} else if (wyzwalacz == kolo2){
			kolo2NaZiemi = false;
		} else if (wyzwalacz == samochod) {
			samochodNaZiemi = false;
		}
	}
	
	/// <summary>
	/// Five 0.1 s waits in scaled time, so slow motion stretches the window.
	/// </summary>
	IEnumerator odliczanieCzasuPomiaru() {
		licznikPomiaruOdleglosci = 5;
		while(licznikPomiaruOdleglosci > 0) {
			yield return new WaitForSeconds(0.1f);
			licznikPomiaruOdleglosci--;
		}
	}
	
	/// <summary>
	/// The first pass halves the scale to 0.02 and clamps it to 0.06. Each wait is multiplied by
	/// the time scale so it lasts in real time: a 0.4 s hold, then +0.035 every 0.1 s, about 2.7 s
	/// back to 1.
	/// </summary>
	IEnumerator obslugaSlowMontionPrzyLadowaniu () {
		zwalnianieCzasu = true;
		Time.timeScale = 0.04f;
		
		while(Time.timeScale < 1) {
			if(zwalnianieCzasu) {
				Time.timeScale = Time.timeScale / 2;
				if(Time.timeScale <= 0.06f) {
					zwalnianieCzasu = false;
					Time.timeScale = 0.06f;
					yield return new WaitForSeconds(0.4f * Time.timeScale);
				}
			} else {
				Time.timeScale += 0.035f;
			}
			
			yield return new WaitForSeconds(0.1f * Time.timeScale);
		}
		
		Time.timeScale = 1;
	}

	private void wyslijZaokraglonaWartoscDlugosciSkoku() {
		float temp = odlegloscSkoku * 10;
		temp = Mathf.RoundToInt(temp);
		// Rounds to one decimal: 37.46 becomes 374.6, then 375, then 37.5.
		temp = temp/10;
		logikaSceny.ustawOsiagnietaOdleglosc(temp);
	}

	public float dajPredkoscPojazdu() {
		return samochod.rigidbody2D.velocity.magnitude;
	}

	/// <summary>
	/// Volume grows linearly from 0.4 at the minimum speed to 1 at speed 65. For the body, n ≈
	/// 0.0103 and b ≈ 0.328, so an impact at speed 30 gives about 0.64. A random clip and a random
	/// pitch vary repeated sounds.
	/// </summary>
	public void wystapienieKolizji(GameObject sender, float predkoscKolizji) {
		float minimalnaPredkosc = 7;
		float maxStartowaPredkosc = 0.4f;
		float maxPredkosc = 65;

		// Opony maja wiecej czulosci dzwiekowej, inaczej sie slychac nie bedzie
		if(sender == kolo1 || sender == kolo2) {
			minimalnaPredkosc = 5.5f;
		}

		if(pokazowka || predkoscKolizji < minimalnaPredkosc) {
			return;
		}

		float n = (1 - maxStartowaPredkosc)/(maxPredkosc - minimalnaPredkosc);
		float b = maxStartowaPredkosc - n * minimalnaPredkosc;

		AudioClip[] tablicaZrodel = null;

		if(sender == samochod) {
			tablicaZrodel = zderzenia;
		} else if (sender == kolo1 || sender == kolo2) {
			tablicaZrodel = piskiOpon;
		} else {
			return;
		}

		int iloscZrodel = tablicaZrodel.Length;
		if(iloscZrodel == 0) {
			return;
		}

		int idZrodla = UnityEngine.Random.Range(0, iloscZrodel);

		float glosnosc = Mathf.Min(1, predkoscKolizji * n + b);

		NGUITools.PlaySound(tablicaZrodel[idZrodla], glosnosc, UnityEngine.Random.Range(0.75f, 1.15f));

	}

	/// <summary>
	/// A start clip plays once, otherwise the running clip loops. The pitch coroutine only starts
	/// when a running clip is set.
	/// </summary>
	public void wlaczDzwiekSilnika() {
		if(samochod.audio != null && samochod.audio.isPlaying) {
			return;
		}
		if(startClip == null && runningClip == null) {
			return;
		}
		samochod.AddComponent("AudioSource");
		samochod.audio.volume = 0.9f;
		samochod.audio.pitch = 1;

		if(startClip != null) {
			samochod.audio.loop = false;
			samochod.audio.clip = startClip;
			samochod.audio.PlayOneShot(startClip);
		} else {
			samochod.audio.loop = true;
			samochod.audio.clip = runningClip;
			samochod.audio.Play();
		}

		if(runningClip != null) {
			StartCoroutine("obslugaDzwiekuSilnika");
		}
	}

	private IEnumerator obslugaDzwiekuSilnika() {
		if(startClip != null) {
			yield return new WaitForSeconds(startClip.length - 0.1f);
			samochod.audio.clip = runningClip;
			samochod.audio.loop = true;
			samochod.audio.Play();
		}

		float wysokoscNaWyjsciuZProgu = 1.3f;
		float normalnaWysokosc = 1.0f;
		float dystansRozbiegu = (logikaSceny.poczatekSkoczni.transform.position - logikaSceny.punktStartowy.transform.position).magnitude;

		while(kolo2.transform.position.x < logikaSceny.poczatekSkoczni.transform.position.x) {
			float aktualneOddalenie = (samochod.transform.position - logikaSceny.punktStartowy.transform.position).magnitude;
			// During the run-up, pitch rises with the distance from the start point, from 1.0 to
			// 1.3 at the ramp start, and volume reaches about 0.92. The loop ends when the second
			// wheel passes the ramp start.
			samochod.audio.pitch = normalnaWysokosc + (aktualneOddalenie/dystansRozbiegu) * (wysokoscNaWyjsciuZProgu - normalnaWysokosc);
			samochod.audio.volume = 0.75f + (samochod.audio.pitch - 1)/1.8f;
			yield return new WaitForSeconds(0.05f);
		}

		float deltaWzrostu = 0.1f;
		normalnaWysokosc = 0.90f;
		float maksymalnaWysokoscPoWyjsciuZProgu = wysokoscNaWyjsciuZProgu + 0.4f;
		// After take-off, pitch climbs 0.1 per tick to 1.7, which takes four ticks from 1.3.
		while(samochod.audio.pitch < maksymalnaWysokoscPoWyjsciuZProgu) {
			samochod.audio.pitch += deltaWzrostu;
			samochod.audio.volume = 0.75f + (samochod.audio.pitch - 1)/1.8f;
			yield return new WaitForSeconds(0.05f);
		}
		yield return new WaitForSeconds(0.2f);

		float deltaSpadku = deltaWzrostu/2;
		while(true) {

			// Pitch then targets 0.9 + 0.8 × |kierunekObrotu|, so half steering aims at 1.3. It
			// rises 0.1 and falls 0.05 per tick. Once steering is zeroed after touchdown, it
			// settles at 0.9.
			float docelowaWysokoscDzwieku = normalnaWysokosc + (maksymalnaWysokoscPoWyjsciuZProgu - normalnaWysokosc) * Mathf.Abs(kierunekObrotu);

			if (docelowaWysokoscDzwieku < samochod.audio.pitch) {
				//spadek
				samochod.audio.pitch -= deltaSpadku;
				if(docelowaWysokoscDzwieku > samochod.audio.pitch) {
					samochod.audio.pitch = docelowaWysokoscDzwieku;
				}
				samochod.audio.volume = 0.75f + (samochod.audio.pitch - 1)/1.8f;
			} else if (docelowaWysokoscDzwieku > samochod.audio.pitch) {
				//wzrost
				samochod.audio.pitch += deltaWzrostu;
				if(docelowaWysokoscDzwieku < samochod.audio.pitch) {
					samochod.audio.pitch = docelowaWysokoscDzwieku;
				}
				samochod.audio.volume = 0.75f + (samochod.audio.pitch - 1)/1.8f;
			}
			yield return new WaitForSeconds(0.05f);
		}
	}
}
