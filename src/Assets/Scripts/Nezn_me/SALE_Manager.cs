/*
 * Runs a timed shop sale whose state is kept in PlayerPrefs, so the chosen item and the schedule
 * survive restarts. On a periodic fixed-step check, the first run only saves the start time and
 * the earliest sale time. Later checks wait until the saved change time has passed, then pick one
 * of four items, save it, redraw the price labels and schedule the next change.
 * set_sale_by_current_state rebuilds the labels from the saved state, both at Start and after each
 * pick.
 */
using UnityEngine;
using System;

public class SALE_Manager : MonoBehaviour {
	/// <summary>
	/// Copied from ALL.fps at Start, to turn the check period in seconds into FixedUpdate ticks.
	/// </summary>
	private int fps ;
	public static int obnovovacia_frekvencia_sekund=120;
	public static float zlava1=0.20f, zlava2=0.25f , zlava3=0.3f, zlava4=0.40f;
	public static float cena1=1.99f, cena2=4.99f, cena3=12.99f, cena4=24.99f;
	public	int zlava_zacne_najskor_po_kolkych_hodinach;
	/// <summary>
	/// This value is also built into the PlayerPrefs key of the sale item, so changing it leaves a
	/// stored pick unread until a new one is saved.
	/// </summary>
	public int zlava_bude_trvat_minimalne=6;
	
	void Start () {
		fps = ALL.fps;
		set_sale_by_current_state();
	}
	
	void FixedUpdate () {
		//KONTROLA SALE
		if (ALL.timer % (obnovovacia_frekvencia_sekund * fps) == 5 || Input.GetKey ("o")) {
			// The value 10 marks that the schedule exists; until then no item is picked.
			if (PlayerPrefs.GetInt ("fist sale") != 10) {
				PlayerPrefs.SetInt ("fist sale", 10);
				PlayerPrefs.SetString ("GAMEPLAY START DATETIME",  ALL.DATETIME_NOW.ToString () );
				PlayerPrefs.SetString ("SALE NEXT DATE OF CHANGE",  ALL.DATETIME_NOW.AddHours (zlava_zacne_najskor_po_kolkych_hodinach).ToString () );
			} else {
				// Positive once the saved change time lies in the past, e.g. 30 seconds after it
				// gives 30.
				int time_to_end = (int)( ALL.DATETIME_NOW - DateTime.Parse ( PlayerPrefs.GetString("SALE NEXT DATE OF CHANGE")) ).TotalSeconds;
				print ("time_to_end " + time_to_end);
				if (time_to_end > 0) {//je cas na vyber nahodnej zlavy
					print ("uplynul cas do sale a preto vyberam nahodnu zlavu");
					ALL.notification_TEXT ("SALE in Purchase Shop");
					PlayerPrefs.SetInt ("SALE ITEM OF NEXT " + zlava_bude_trvat_minimalne+" HOURS", sale_random());
					set_sale_by_current_state();
					PlayerPrefs.SetString ("SALE NEXT DATE OF CHANGE",  ALL.DATETIME_NOW.AddHours (zlava_bude_trvat_minimalne).ToString () );
				}
			}
		
		}
	}
	/// <summary>
	/// Returns 1–4, because Range with int bounds excludes 5, and tries to differ from the pick
	/// stored under sale_random, where 0 means none is stored yet. If all 50 draws match, it
	/// returns a fresh draw without saving it.
	/// </summary>
	public int sale_random(){
		if( PlayerPrefs.GetInt ("sale_random") == 0 ){
       		ALL.pom_int	=UnityEngine.Random.Range (1,5 );
			PlayerPrefs.SetInt("sale_random", ALL.pom_int);
        	return ALL.pom_int;
		}
        else{
          	for(int i=0; i<50; i++){
            	ALL.pom_int	=	UnityEngine.Random.Range (1,5);
               
	            if( PlayerPrefs.GetInt ("sale_random") != ALL.pom_int ) { 
	            	PlayerPrefs.SetInt ("sale_random", ALL.pom_int);
	                return ALL.pom_int;        
	            }else
	            	PlayerPrefs.SetInt ("sale_random", ALL.pom_int);
           	}     
           return UnityEngine.Random.Range (1,5);
         }
	}
	public void set_sale_by_current_state(){    
		// Base prices go first, so an item discounted by an earlier sale falls back to its normal
		// label; flooring value×100 and dividing by 100 truncates to cents.
		GameObject.Find ("button_purchace_shop_item_1").transform.Find ("cena").GetComponent<TextMesh> ().text = string.Empty+ Mathf.Floor(cena1*100)/100 + "€";
		GameObject.Find ("button_purchace_shop_item_2").transform.Find ("cena").GetComponent<TextMesh> ().text = string.Empty+ Mathf.Floor(cena2*100)/100 + "€";
		GameObject.Find ("button_purchace_shop_item_3").transform.Find ("cena").GetComponent<TextMesh> ().text = string.Empty+ Mathf.Floor(cena3*100)/100 + "€";
		GameObject.Find ("button_purchace_shop_item_4").transform.Find ("cena").GetComponent<TextMesh> ().text = string.Empty+ Mathf.Floor(cena4*100)/100 + "€";
		
		if (	PlayerPrefs.GetInt ("fist sale") == 10 && 
		    	PlayerPrefs.GetInt ("SALE ITEM OF NEXT " + zlava_bude_trvat_minimalne+" HOURS") != 0 )  {
			
	        for(int i=1; i<5; i++){//vyruboze skry vsetky na start
	            GameObject.Find ("button_purchace_shop_item_"+(i)).transform.Find ("sale").GetComponent<SpriteRenderer>().enabled = false;
	        }

			int sale_idecko = PlayerPrefs.GetInt ("SALE ITEM OF NEXT " + zlava_bude_trvat_minimalne+" HOURS");//1-4 cislo itema v rade
	        if(sale_idecko == 1){
				// E.g. 1.99 × (1 − 0.20) = 1.592, ×100 floored is 159, so the label reads 1.59€
				// with -20% below it.
				GameObject.Find ("button_purchace_shop_item_" + sale_idecko ).transform.Find ("cena").GetComponent<TextMesh> ().text = string.Empty +  Mathf.Floor(cena1*(1-zlava1)*100)/100 + "€" + "\n-" + zlava1*100 +"%";
				
	        }else if(sale_idecko == 2){
	            GameObject.Find ("button_purchace_shop_item_" + sale_idecko ).transform.Find ("cena").GetComponent<TextMesh> ().text = string.Empty + Mathf.Floor(cena2*(1-zlava2)*100)/100 + "€"              +"\n-" + zlava2*100 +"%";

	        }else if(sale_idecko == 3){
	            GameObject.Find ("button_purchace_shop_item_" + sale_idecko ).transform.Find ("cena").GetComponent<TextMesh> ().text = string.Empty + Mathf.Floor(cena3*(1-zlava3)*100)/100 + "€"              +"\n-" + zlava3*100 +"%";
	            
	        }else if(sale_idecko == 4){
	           	GameObject.Find ("button_purchace_shop_item_" + sale_idecko ).transform.Find ("cena").GetComponent<TextMesh> ().text = string.Empty + Mathf.Floor(cena4*(1-zlava4)*100)/100 + "€"              +"\n-" + zlava4*100 +"%";

	        }
			//ukaze sa obra….ek
			GameObject.Find ("button_purchace_shop_item_"+(sale_idecko)).transform.Find ("sale").GetComponent<SpriteRenderer>().enabled = true;
		}	         
	}


}
