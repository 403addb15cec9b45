/*
 * A single scene-wide manager for the dog UI. `Awake` publishes `Instance`, and `Update` mirrors
 * the selected dog's health, hunger and energy into sliders and percentage labels. Panel buttons
 * forward a command to `currentDog` and close the panel. Feeding and vaccinating spend named
 * inventory items to raise stats. `DogSaved` and `DogLoad` walk `allDogs` for persistence, and the
 * buy flow shows a pending dog then charges PlayerPrefs money on confirmation. Messages are chosen
 * by the PlayerPrefs "language" value among ten languages; any other value shows nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using SickscoreGames.HUDNavigationSystem;
using TMPro;
using Steamworks;

public class DogManager : MonoBehaviour
{
    /// <summary>
    /// Set in `Awake`; if several instances exist, the last to wake wins.
    /// </summary>
    public static DogManager Instance;
    /// <summary>
    /// Null until `OpenDogPanel` selects a dog. The button handlers dereference it without a check,
    /// so they rely on a dog having been selected first.
    /// </summary>
    public Dog currentDog;
    public Slider healthSlider, hungerSlider, energySlider;
    public Text healthValue, hungerValue, enegryValue;
    public Text dogNamesTxt;

    public Dog[] allDogs;
    public Inventory inventory;

    public BuyableDog currentBuyableDog;
    public GameObject openDogInfoPanel;
    public Text dogNameTxt, dogDescTxt, dogValueTxt;
    public TMP_InputField dogNameInput;

    /// <summary>
    /// Scene objects for dog food and syringes; `OpenAllDogFood` activates every one of them.
    /// </summary>
    public GameObject[] dogFoods;
    public GameObject[] syringes;

    void Awake()
    {
       Instance =this;
        
    }

    public void OpenAllDogFood()
    {
        for (int i = 0; i < dogFoods.Length; i++)
        {
            dogFoods[i].SetActive(true);
        }

        for (int i = 0; i < syringes.Length; i++)
        {
            syringes[i].SetActive(true);
        }
    }
    void Update()
    {
        if (currentDog != null)
        {
            // A GameObject's bool conversion tests only that it exists, not that it is active, so
            // the stats refresh every frame once a dog is selected.
            if(PlayerController.Instance.dogControlObj)
            {
                healthSlider.value = currentDog.health;
                hungerSlider.value = currentDog.hunger;
                energySlider.value = currentDog.energy;
                // "F0" rounds to a whole number, so a health of 57.6 shows as "%58".
                healthValue.text = "%" + currentDog.health.ToString("F0");
                hungerValue.text = "%" + currentDog.hunger.ToString("F0");
                enegryValue.text = "%" + currentDog.energy.ToString("F0");
                dogNamesTxt.text = currentDog.dogName;
            }
            
        }
    }

    /// <summary>
    /// A dead dog only shows a localized death message. Otherwise the panel opens, the player is
    /// frozen and the dog becomes current, unless the current dog is seated in the car; then the
    /// request is ignored, even for a different dog.
    /// </summary>
    public void OpenDogPanel(Dog dog)
    {
        if (dog.dogControl == DogControl.Dead)
        {

            if (PlayerPrefs.GetString("language") == "english")
            {
                CharacterInfo.Instance.Generate("Starved to death");
            }
            else if (PlayerPrefs.GetString("language") == "chinese")
            {
                CharacterInfo.Instance.Generate("饿死");
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                CharacterInfo.Instance.Generate("Mort de faim");
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                CharacterInfo.Instance.Generate("Verhungert");
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                CharacterInfo.Instance.Generate("Muerto de hambre");
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                CharacterInfo.Instance.Generate("Morreu de fome");
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                CharacterInfo.Instance.Generate("飢え死に");
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                CharacterInfo.Instance.Generate("Zagłodzony na śmierć");
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                CharacterInfo.Instance.Generate("Проголодался до смерти");
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                CharacterInfo.Instance.Generate("Açlıktan öldü");
            }

        }
        else
        {
            if (currentDog != null)
            {
                if (!currentDog.enteredCar)
                {
                    PlayerController.Instance.dogControlObj.SetActive(true);
                    PlayerController.Instance.freezed = true;
                    currentDog = dog;
                    // `DogPanelOpened` calls `DogCall`, so opening the panel also summons the dog
                    // when it is close enough.
                    currentDog.DogPanelOpened();
                }

            }
            else
            {
                PlayerController.Instance.dogControlObj.SetActive(true);
                PlayerController.Instance.freezed = true;
                currentDog = dog;
                currentDog.DogPanelOpened();
            }
        }     
    }

    /// <summary>
    /// Each button below sends one command to the current dog, then closes the panel.
    /// </summary>
    public void FollowMeButton()
    {
        currentDog.DogCall();
        PlayerController.Instance.CloseDogPanel();
    }

    public void SleepButton()
    {
        currentDog.Sleep();
        PlayerController.Instance.CloseDogPanel();
    }

    public void WanderButton()
    {
        currentDog.Wander();
        PlayerController.Instance.CloseDogPanel();
    }

    public void EnterCar()
    {
        currentDog.EnterCar();
        PlayerController.Instance.CloseDogPanel();
    }

    public void DanceButton()
    {
        currentDog.DogDance();
        PlayerController.Instance.CloseDogPanel();
    }

    public void ExitCar()
    {
        // This handler alone checks for null, so it is harmless before any dog is selected.
        if (currentDog != null)
        {
            currentDog.ExitCar();
        }
    }

    public void DogFood()
    {
        if (inventory.ThisItemInInventory("food38"))
        {
            // Adds 25 to 49 hunger and 5 to 14 energy (int ranges exclude the top). Totals above
            // 100 are clamped by the dog's next `Update`.
            currentDog.hunger += Random.Range(25, 50);
            currentDog.energy += Random.Range(5, 15);
            inventory.DeleteItem("food38");
            currentDog.DogSetIdleAgain();
        }
        else
        {
            if(PlayerPrefs.GetString("language") == "english")
            {
                CharacterInfo.Instance.Generate("I need to find dog food");
            }
            else if(PlayerPrefs.GetString("language") == "chinese")
            {
                CharacterInfo.Instance.Generate("我需要找狗食");
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                CharacterInfo.Instance.Generate("J'ai besoin de trouver de la nourriture pour chien");
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                CharacterInfo.Instance.Generate("Ich muss Hundefutter finden");
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                CharacterInfo.Instance.Generate("Necesito encontrar comida para perros");
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                CharacterInfo.Instance.Generate("Preciso encontrar comida de cachorro");
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                CharacterInfo.Instance.Generate("ドッグフードを見つける必要があります");
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                CharacterInfo.Instance.Generate("Muszę znaleźć karmę dla psów");
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                CharacterInfo.Instance.Generate("Мне нужно найти корм для собак");
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                CharacterInfo.Instance.Generate("Köpek maması bulmam gerek");
            }

        }
    }

    public void DogVaccine()
    {
        if (inventory.ThisItemInInventory("syringe1"))
        {
            // Adds 40 to 79 health and plays the syringe sound; overflow is clamped by the dog's
            // next `Update`.
            currentDog.health += Random.Range(40, 80);
            inventory.DeleteItem("syringe1");
            currentDog.DogSetIdleAgain();
            AudioManager.Instance.PlaySound(AudioManager.Instance.syringeSfx, 1f);
        }
        else
        {
            if(PlayerPrefs.GetString("language") == "english")
            {
                CharacterInfo.Instance.Generate("I need to find syringe");
            }
            else if(PlayerPrefs.GetString("language") == "chinese")
            {
                CharacterInfo.Instance.Generate("我需要找到注射器");
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                CharacterInfo.Instance.Generate("J'ai besoin de trouver une seringue");
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                CharacterInfo.Instance.Generate("Ich muss eine Spritze finden");
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                CharacterInfo.Instance.Generate("Necesito encontrar una jeringa");
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                CharacterInfo.Instance.Generate("Preciso encontrar seringa");
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                CharacterInfo.Instance.Generate("私は注射器を見つける必要があります");
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                CharacterInfo.Instance.Generate("Muszę znaleźć strzykawkę");
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                CharacterInfo.Instance.Generate("Мне нужно найти шприц");
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                CharacterInfo.Instance.Generate("Şırınga bulmam gerek");
            }

        }
    }

    /// <summary>
    /// Only dogs active in the hierarchy are saved, so inactive dogs keep their last stored values.
    /// </summary>
    public void DogSaved()
    {
        foreach (Dog d in allDogs)
        {
            if (d.gameObject.activeInHierarchy)
            {
                d.Save();
            }
        }
    }

    /// <summary>
    /// Activation runs the dog's `OnEnable` before `Load`, and `Load` ends by sending the dog
    /// wandering.
    /// </summary>
    public void DogLoad()
    {
        foreach(Dog d in allDogs)
        {
            if (d.CheckIsBuyed())
            {
                d.gameObject.SetActive(true);
                d.Load();
            }
        }
    }

    /// <summary>
    /// Stores the pending dog and shows its details. `dogValue` is only displayed; the charge in
    /// `DogBuyCompleted` uses `currentBuyableDog.dogValue`.
    /// </summary>
    public void BuyDog(int dogValue, BuyableDog buyedDog)
    {
        currentBuyableDog = buyedDog;
        openDogInfoPanel.SetActive(true);
        PlayerController.Instance.freezed = true;
        dogNameTxt.text = buyedDog.dogName;
        dogDescTxt.text = buyedDog.dogDesc;
        dogValueTxt.text ="$" + dogValue.ToString();
    }

    /// <summary>
    /// Requires money at least equal to the price and a non-empty name; either failure shows a
    /// message and charges nothing. For example, money 500 and price 300 leave 200.
    /// </summary>
    public void DogBuyCompleted()
    {
        if (PlayerPrefs.GetFloat("money") >= currentBuyableDog.dogValue)
        { 
            if (!string.IsNullOrEmpty(dogNameInput.text))
            {
                PlayerPrefs.SetFloat("money", PlayerPrefs.GetFloat("money") - currentBuyableDog.dogValue);
                currentBuyableDog.DogBuyed(dogNameInput.text);
                PlayerController.Instance.CloseDogBuyPanel();

                // Unlocks the achievement only when `GetAchievement` succeeds and reports it still
                // locked; `StoreStats` then commits the change to Steam.
                if (SteamUserStats.GetAchievement("achievement_10", out bool achievementUnlocked) && !achievementUnlocked)
                {
                    SteamUserStats.SetAchievement("achievement_10");
                    SteamUserStats.StoreStats();
                }

            }
            else
            {
                // English uses a timed warning popup, while the other languages use a character
                // message.
                if(PlayerPrefs.GetString("language") == "english")
                {
                    WarningTipManager.Instance.ShowWarning("You must give the dog a name", 1.5f);
                }
                else if(PlayerPrefs.GetString("language") == "chinese")
                {
                    CharacterInfo.Instance.Generate("你必须给狗起个名字");
                }
                else if (PlayerPrefs.GetString("language") == "french")
                {
                    CharacterInfo.Instance.Generate("Vous devez donner un nom au chien");
                }
                else if (PlayerPrefs.GetString("language") == "german")
                {
                    CharacterInfo.Instance.Generate("Sie müssen dem Hund einen Namen geben");
                }
                else if (PlayerPrefs.GetString("language") == "spanish")
                {
                    CharacterInfo.Instance.Generate("Debes darle un nombre al perro");
                }
                else if (PlayerPrefs.GetString("language") == "portuguese")
                {
                    CharacterInfo.Instance.Generate("Você deve dar um nome ao cachorro");
                }
                else if (PlayerPrefs.GetString("language") == "japanese")
                {
                    CharacterInfo.Instance.Generate("あなたは犬に名前を付けなければなりません");
                }
                else if (PlayerPrefs.GetString("language") == "polish")
                {
                    CharacterInfo.Instance.Generate("Musisz nadać psu imię");
                }
                else if (PlayerPrefs.GetString("language") == "russian")
                {
                    CharacterInfo.Instance.Generate("Вы должны дать собаке имя");
                }
                else if (PlayerPrefs.GetString("language") == "turkish")
                {
                    CharacterInfo.Instance.Generate("Köpeğe bir isim vermelisin");
                }
            }

        }
        else
        {
            if (PlayerPrefs.GetString("language") == "english")
            {
                WarningTipManager.Instance.ShowWarning("There's no money in your pocket", 1.5f);
            }
            else if(PlayerPrefs.GetString("language") == "chinese")
            {
                CharacterInfo.Instance.Generate("你的口袋里没有钱");
            }
            else if (PlayerPrefs.GetString("language") == "french")
            {
                CharacterInfo.Instance.Generate("Il n'y a pas d'argent dans ta poche");
            }
            else if (PlayerPrefs.GetString("language") == "german")
            {
                CharacterInfo.Instance.Generate("In deiner Tasche ist kein Geld");
            }
            else if (PlayerPrefs.GetString("language") == "spanish")
            {
                CharacterInfo.Instance.Generate("No hay dinero en tu bolsillo");
            }
            else if (PlayerPrefs.GetString("language") == "portuguese")
            {
                CharacterInfo.Instance.Generate("Não há dinheiro no seu bolso");
            }
            else if (PlayerPrefs.GetString("language") == "japanese")
            {
                CharacterInfo.Instance.Generate("あなたのポケットにはお金がありません");
            }
            else if (PlayerPrefs.GetString("language") == "polish")
            {
                CharacterInfo.Instance.Generate("Nie masz pieniędzy w kieszeni");
            }
            else if (PlayerPrefs.GetString("language") == "russian")
            {
                CharacterInfo.Instance.Generate("Там нет денег в вашем кармане");
            }
            else if (PlayerPrefs.GetString("language") == "turkish")
            {
                CharacterInfo.Instance.Generate("Cebinizde para yok");
            }

        }
    }
}
