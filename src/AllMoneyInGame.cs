using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Shop screen: spends saved coins on unit upgrades and keeps prices, levels and stat bonuses in
/// PlayerPrefs.
/// </summary>
public class AllMoneyInGame : MonoBehaviour {
	private int allmoney; // количество денег у игрока

	[SerializeField]
	private Text Textbox; // UI текст на сцене 

	private int intvalue;
	private int number; //номер массива элемента
	private float floatvalue;

	private string keyint; //ключь для damage юнита
	private string keyfloat; // ключь для HP юнита
	private string lvl;


	[SerializeField] // ограничение для уровня
	private int maxvalue;

	[SerializeField]
	private GameObject[] mas;

	[SerializeField]
	private Text[] textmas;

	[SerializeField]
	private string[] stringmas;// ключи для улучшений; используются для отображениия на ui текущего уровня улучишения

	[SerializeField]
	private float[] coast; // цена улучишения

	[SerializeField]
	private Text[] costmas; // UI текст цены

	private AudioSource audio;

	void Start () {
		audio = gameObject.GetComponent<AudioSource> ();
		// A saved "bools" value of 1 means sound was muted elsewhere; any other value, including a
		// missing key, leaves it on.
		if (PlayerPrefs.GetInt ("bools") == 1) {
			audio.mute = true;
		} else {
			audio.mute = false;
		}
		// задаем массив с ценой улучшения
		if (!PlayerPrefs.HasKey ("price1")) {
			for (int i = 0; i < coast.Length; i++) {
				PlayerPrefs.SetFloat ("price" + i, coast [i]);
			}
		}
		// costmas must have at least as many entries as coast, or this loop throws.
		for (int i = 0; i < coast.Length; i++) {
			coast [i] = PlayerPrefs.GetFloat ("price" + i);
			costmas [i].text = "Priсe " + coast [i];
		}
		// задаем UI текст количества денег
		Textbox.text = PlayerPrefs.GetInt ("allmoney").ToString ();
		//устанавливаем значения для улучшений
		for (int i = 0; i < textmas.Length; i++) {
			textmas [i].text = "Lvl " + PlayerPrefs.GetInt (stringmas [i]) + " /10";
		}

		allmoney = PlayerPrefs.GetInt ("allmoney"); // сохраняем количество денег
	}

	public void Upgrade() {
			// Upgrade acts on whichever unit was last chosen; before any selection lvl is null and
			// number is 0.
			if (PlayerPrefs.GetInt (lvl) < maxvalue && allmoney>=coast[number]) {// проверяем уровень юнита, хватает ли денег на улучшение
				allmoney -= (int)coast [number]; //отнимаем деньги
			// Each purchase doubles the price, e.g. 100 becomes 200, then 400, and so on.
			coast [number] *= 2; // увеличиваем ценц
			// These four keys assume coast has at least four entries.
			PlayerPrefs.SetFloat ("price0", coast [0]); // сохраняем значение цены
			PlayerPrefs.SetFloat ("price1", coast [1]);
			PlayerPrefs.SetFloat ("price2", coast [2]);
			PlayerPrefs.SetFloat ("price3", coast [3]);
		


				PlayerPrefs.SetInt ("allmoney", allmoney); // сохраняем количество денег
				// Damage and HP bonuses accumulate in PlayerPrefs and are read by the unit scripts
				// when units spawn.
				PlayerPrefs.SetInt (keyint, PlayerPrefs.GetInt (keyint) + intvalue); // улучшаем для integer 
				PlayerPrefs.SetFloat (keyfloat, PlayerPrefs.GetFloat (keyfloat) + floatvalue);
				PlayerPrefs.SetInt (lvl, PlayerPrefs.GetInt (lvl) + 1);

				textmas [number].text = "Lvl " + PlayerPrefs.GetInt (lvl) + " /10"; // отображаем на ui текущий уровень
				PlayerPrefs.Save ();
				costmas [number].text = "Price " + coast [number]; //Отображаем новую цену на сцене
				Textbox.text = PlayerPrefs.GetInt ("allmoney").ToString (); // отображаем на сцене текущее количество денег
			}
	}

		public void WarrorUpgrade(){
			int intvalue1 = 1;
			float floatvalue1 = 2f;
			string keyI = "warUP_I";
			string keyF = "warUP_F";
			string lvl1 = "warlvl";
			// Note the argument order: the float key comes before the int key.
			Selection (intvalue1, floatvalue1, keyF, keyI,lvl1, 0);
		// Only the panel for the chosen unit stays visible.
		for (int i = 0; i < mas.Length; i++) {
			mas [i].SetActive (false);
		}
		mas [0].SetActive (true);
	}

	public void SniperUpgrade(){
		int intvalue1 = 2;
		float floatvalue1 = 2f;
		string keyI = "snipUP_I";
		string keyF = "snipUP_F";
		string lvl1 = "sniplvl";
		Selection (intvalue1, floatvalue1, keyF, keyI,lvl1,1);
		for (int i = 0; i < mas.Length; i++) {
			mas [i].SetActive (false);
		}
		mas [1].SetActive (true);
	}

	public void OfficerUpgrade(){
		int intvalue1 = 3;
		float floatvalue1 = 3f;
		string keyI = "offUP_I";
		string keyF = "offUP_F";
		string lvl1 = "offlvl";

		Selection (intvalue1, floatvalue1, keyF, keyI,lvl1, 2);
		for (int i = 0; i < mas.Length; i++) {
			mas [i].SetActive (false);
		}
		mas [2].SetActive (true);
	}
	public void GrenUpgrade(){
		int intvalue1 = 2;
		float floatvalue1 = 4f;
		string keyI = "grenUP_I";
		string keyF = "grenUP_F";
		string lvl1 = "grenlvl";
		Selection (intvalue1, floatvalue1, keyF, keyI,lvl1, 3);
		for (int i = 0; i < mas.Length; i++) {
			mas [i].SetActive (false);
		}
		mas [3].SetActive (true);
	}
	void Update () {
		// Holding R wipes every saved value, including coins, prices and unlocked levels.
		if (Input.GetKey (KeyCode.R)) {
			PlayerPrefs.DeleteAll ();
		}
	}
	public void Back(){
		Application.LoadLevel ("Main");
	}
	/// <summary>
	/// Stores the chosen unit's keys and increments so that Upgrade can use them later.
	/// </summary>
	private void Selection(int intvalue1, float floatvalue1, string keyF,string keyI,string lvl1, int number1) {
		intvalue = intvalue1;
		floatvalue = floatvalue1;
		keyint = keyI;
		keyfloat = keyF;
		lvl = lvl1;
		number = number1;
	}
}
