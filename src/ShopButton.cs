/*
 * Runs the character shop: it reads the saved ScoreToMoney balance and per-skin ownership flags
 * from PlayerPrefs, paints each skin button with the locked, Buy or SelectedChoice sprite, and
 * lets a click select a skin, buying it first when it is not owned. Awake caches the button images
 * and draws the ownership state, then Start marks the saved Choice1 skin as selected. Each
 * OnPlayer handler writes Choice1, may deduct the price from lev and ScoreToMoney, and redraws the
 * other buttons against the new balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopButton : MonoBehaviour
{

    /// <summary>
    /// player1 to player5 feed btnJack, btnRock, btnAlien, btnSanta and btnSir in that order, so
    /// player3 is Alien and player4 is Santa.
    /// </summary>
    public GameObject onShop, player1, player2, player3, player4, player5;
    /// <summary>
    /// Three button states: locked when not owned and unaffordable, Buy when owned or affordable,
    /// SelectedChoice for the skin stored in Choice1.
    /// </summary>
    public Sprite Buy, SelectedChoice, locked;
    private Image btnJack, btnRock, btnSanta, btnAlien, btnSir;
    /// <summary>
    /// Price labels show the number until the skin is bought, then the owned text.
    /// </summary>
    public Text money, rockPrice, santaPrice, alienPrice, sirPrice;
    string iknownothing;
    /// <summary>
    /// lev mirrors the ScoreToMoney balance; purchases lower it and write it back so the two stay
    /// equal.
    /// </summary>
    int lev;
    /// <summary>
    /// Label text shown in place of a price once a skin's Owned2 flag is 1.
    /// </summary>
    string owned = "owned";

    /// <summary>
    /// Prices are compared with lev using &gt;=, so a balance exactly equal to the price can buy.
    /// </summary>
    private int rockPriceInt = 1250;
    private int santaPriceInt = 20;
    private int alienPriceInt = 20;
    private int sirPriceInt = 1250;
    void Awake()
    {
        // Each button image is cached once here; ResetScore and every handler write sprites
        // through these references.
        btnJack = player1.GetComponent<Image>();
        btnRock = player2.GetComponent<Image>();
        btnAlien = player3.GetComponent<Image>();
        btnSanta = player4.GetComponent<Image>();
        btnSir = player5.GetComponent<Image>();
        rockPrice.text = rockPriceInt.ToString();
        alienPrice.text = alienPriceInt.ToString();
        sirPrice.text = sirPriceInt.ToString();
        // ResetScore runs after the images are cached; Start runs later and overwrites the chosen
        // skin's sprite with SelectedChoice.
        ResetScore();
    }

    /// <summary>
    /// Redraws every paid skin from saved data: the three branches per skin cover not owned and
    /// short of money, owned, and not owned but affordable, so exactly one applies. Jack is free
    /// and is not touched here.
    /// </summary>
    public void ResetScore()
    {
        // An unset key reads as 0, so a new player starts with 0 and every paid skin shows locked.
        lev = PlayerPrefs.GetInt("ScoreToMoney");
        money.text = lev.ToString();

        
        // A flag of 1 means bought; any other value counts as not owned in these checks.
        if (PlayerPrefs.GetInt("RockOwned2") != 1 && lev < rockPriceInt)
        {
            btnRock.sprite = locked;
        }
        else if (PlayerPrefs.GetInt("RockOwned2") == 1)
        {
            // Owned skins keep the Buy sprite; only the label changes to owned.
            rockPrice.text = owned;
            btnRock.sprite = Buy;
        }
        else if (PlayerPrefs.GetInt("RockOwned2") != 1 && lev >= rockPriceInt)
        {
            btnRock.sprite = Buy;
        }

        if (PlayerPrefs.GetInt("AlienOwned2") != 1 && lev < alienPriceInt)
        {
            btnAlien.sprite = locked;
        }
        else if (PlayerPrefs.GetInt("AlienOwned2") == 1)
        {
            alienPrice.text = owned;
            btnAlien.sprite = Buy;
        }
        else if (PlayerPrefs.GetInt("AlienOwned2") != 1 && lev >= alienPriceInt)
        {
            btnAlien.sprite = Buy;
        }

        if (PlayerPrefs.GetInt("SantaOwned2") != 1 && lev < santaPriceInt)
        {
            btnSanta.sprite = locked;
        }
        else if (PlayerPrefs.GetInt("SantaOwned2") == 1)
        {
            santaPrice.text = owned;
            btnSanta.sprite = Buy;
        }
        else if (PlayerPrefs.GetInt("SantaOwned2") != 1 && lev >= santaPriceInt)
        {
            btnSanta.sprite = Buy;
        }

        if (PlayerPrefs.GetInt("SirOwned2") != 1 && lev < sirPriceInt)
        {
            btnSir.sprite = locked;
        }
        else if (PlayerPrefs.GetInt("SirOwned2") == 1)
        {
            sirPrice.text = owned;
            btnSir.sprite = Buy;
        }
        else if (PlayerPrefs.GetInt("SirOwned2") != 1 && lev >= sirPriceInt)
        {
            btnSir.sprite = Buy;
        }
    }

    private void Start()
    {
        // Choice1 codes: 2 Rock, 3 Alien, 4 Santa, 5 Sir; 1 and an unset 0 fall to the default,
        // Jack.
        switch (PlayerPrefs.GetInt("Choice1"))
        {
            case 2:
                btnRock.sprite = SelectedChoice;
                break;
            case 3:
                btnAlien.sprite = SelectedChoice;
                break;
            case 4:
                btnSanta.sprite = SelectedChoice;
                break;
            case 5:
                btnSir.sprite = SelectedChoice;
                break;
            default:
                btnJack.sprite = SelectedChoice;
                break;
        }
    }
    /// <summary>
    /// Only toggles the shop panel; button sprites are left as they are.
    /// </summary>
    public void OnShopButton()
    {
        onShop.SetActive(true);
    }
    public void OnCloseShop()
    {
        onShop.SetActive(false);
    }

    /// <summary>
    /// Jack is always selectable. After saving the choice it redraws the four paid buttons, which
    /// also clears whichever one held SelectedChoice; price labels are rewritten as numbers unless
    /// the skin is owned.
    /// </summary>
    public void OnPlayer1()
    {
        PlayerPrefs.SetInt("Choice1", 1);
        btnJack.sprite = SelectedChoice;

        if (PlayerPrefs.GetInt("RockOwned2") == 1)
        {
            btnRock.sprite = Buy;
            rockPrice.text = owned;
        }
        else if (lev >= rockPriceInt)
        {
            rockPrice.text = rockPriceInt.ToString();
            btnRock.sprite = Buy;
        }
        else
        {
            rockPrice.text = rockPriceInt.ToString();
            btnRock.sprite = locked;
        }

        if (PlayerPrefs.GetInt("AlienOwned2") == 1){
            btnAlien.sprite = Buy;
            alienPrice.text = owned;
        }
        else if(lev >= alienPriceInt){
            alienPrice.text = alienPriceInt.ToString();
            btnAlien.sprite = Buy;
        }
        else{
            alienPrice.text = alienPriceInt.ToString();
            btnAlien.sprite = locked;
        }

        if (PlayerPrefs.GetInt("SantaOwned2") == 1){
            btnSanta.sprite = Buy;
            santaPrice.text = owned;
        }
        else if(lev >= santaPriceInt){
            santaPrice.text = santaPriceInt.ToString();
            btnSanta.sprite = Buy;
        }
        else{
            santaPrice.text = santaPriceInt.ToString();
            btnSanta.sprite = locked;
        }

        if (PlayerPrefs.GetInt("SirOwned2") == 1){
            btnSir.sprite = Buy;
            sirPrice.text = owned;
        }
        else if(lev >= sirPriceInt){
            sirPrice.text = sirPriceInt.ToString();
            btnSir.sprite = Buy;
        }
        else{
            sirPrice.text = sirPriceInt.ToString();
            btnSir.sprite = locked;
        }

    }

    /// <summary>
    /// Selecting Rock needs enough money or prior ownership; otherwise the click does nothing at
    /// all.
    /// </summary>
    public void OnPlayer2(){
        if (lev >= rockPriceInt || PlayerPrefs.GetInt("RockOwned2") == 1)
        {
            PlayerPrefs.SetInt("Choice1", 2);
            btnRock.sprite = SelectedChoice;
            btnJack.sprite = Buy;

            // First purchase only: with lev 1300, buying Rock at 1250 leaves 50, which is saved to
            // ScoreToMoney and shown in money.
            if (PlayerPrefs.GetInt("RockOwned2") == 0) //UPDATES THE INFO ON THE SHOP TO RELFECT THE PLAYER
            {
                PlayerPrefs.SetInt("RockOwned2", 1);
                lev -= rockPriceInt;
                money.text = lev.ToString();
                PlayerPrefs.SetInt("ScoreToMoney", lev);

                rockPrice.text = owned;
            }

            // The other buttons are redrawn against the lowered balance, so with lev 50 Sir turns
            // locked while Alien and Santa at 20 stay Buy. Jack was set to Buy above, which clears
            // its highlight.
            if (PlayerPrefs.GetInt("AlienOwned2") == 1){
                btnAlien.sprite = Buy;
                alienPrice.text = owned;
            }
            else if(lev >= alienPriceInt){
                alienPrice.text = alienPriceInt.ToString();
                btnAlien.sprite = Buy;
            }
            else{
                alienPrice.text = alienPriceInt.ToString();
                btnAlien.sprite = locked;
            }

            if (PlayerPrefs.GetInt("SantaOwned2") == 1){
                btnSanta.sprite = Buy;
                santaPrice.text = owned;
            }
            else if(lev >= santaPriceInt){
                santaPrice.text = santaPriceInt.ToString();
                btnSanta.sprite = Buy;
            }
            else{
                santaPrice.text = santaPriceInt.ToString();
                btnSanta.sprite = locked;
            }

            if (PlayerPrefs.GetInt("SirOwned2") == 1){
                btnSir.sprite = Buy;
                sirPrice.text = owned;
            }
            else if(lev >= sirPriceInt){
                sirPrice.text = sirPriceInt.ToString();
                btnSir.sprite = Buy;
            }
            else{
                sirPrice.text = sirPriceInt.ToString();
                btnSir.sprite = locked;
            }
        }
    }

    /// <summary>
    /// Same flow as OnPlayer2 for Alien at 20: lev 20 passes the check, lev 19 is ignored unless
    /// Alien is already owned.
    /// </summary>
    public void OnPlayer3()
    {
        if (lev >= alienPriceInt || PlayerPrefs.GetInt("AlienOwned2") == 1)
        {
            PlayerPrefs.SetInt("Choice1", 3);
            btnAlien.sprite = SelectedChoice;
            btnJack.sprite = Buy;

            // A flag of 0 means not yet bought, and the gate above then guarantees lev is at least
            // 20 here, so lev cannot go negative.
            if (PlayerPrefs.GetInt("AlienOwned2") == 0)
            {
                PlayerPrefs.SetInt("AlienOwned2", 1);
                lev -= alienPriceInt;
                money.text = lev.ToString();
                PlayerPrefs.SetInt("ScoreToMoney", lev);

                alienPrice.text = owned;
            }

            // Rock, Santa and Sir are redrawn; Alien keeps SelectedChoice.
            if (PlayerPrefs.GetInt("RockOwned2") == 1){
                btnRock.sprite = Buy;
                rockPrice.text = owned;
            }
            else if(lev >= rockPriceInt){
                rockPrice.text = rockPriceInt.ToString();
                btnRock.sprite = Buy;
            }
            else{
                rockPrice.text = rockPriceInt.ToString();
                btnRock.sprite = locked;
            }

            if (PlayerPrefs.GetInt("SantaOwned2") == 1){
                btnSanta.sprite = Buy;
                santaPrice.text = owned;
            }
            else if(lev >= santaPriceInt){
                santaPrice.text = santaPriceInt.ToString();
                btnSanta.sprite = Buy;
            }
            else{
                santaPrice.text = santaPriceInt.ToString();
                btnSanta.sprite = locked;
            }

            if (PlayerPrefs.GetInt("SirOwned2") == 1){
                btnSir.sprite = Buy;
                sirPrice.text = owned;
            }
            else if(lev >= sirPriceInt){
                sirPrice.text = sirPriceInt.ToString();
                btnSir.sprite = Buy;
            }
            else{
                sirPrice.text = sirPriceInt.ToString();
                btnSir.sprite = locked;
            }
        }
    }

    /// <summary>
    /// Santa follows the same pattern at a price of 20, driven by the player4 button.
    /// </summary>
    public void OnPlayer4()
    {
        if (lev >= santaPriceInt || PlayerPrefs.GetInt("SantaOwned2") == 1)
        {
            PlayerPrefs.SetInt("Choice1", 4);
            btnSanta.sprite = SelectedChoice;
            btnJack.sprite = Buy;

            // Buying Santa with lev 35 leaves 15, so Alien at 20 becomes locked in the redraw
            // below.
            if (PlayerPrefs.GetInt("SantaOwned2") == 0)
            {
                PlayerPrefs.SetInt("SantaOwned2", 1);
                lev -= santaPriceInt;
                money.text = lev.ToString();
                PlayerPrefs.SetInt("ScoreToMoney", lev);

                santaPrice.text = owned;
            }

            if (PlayerPrefs.GetInt("RockOwned2") == 1){
                btnRock.sprite = Buy;
                rockPrice.text = owned;
            } 
            else if(lev >= rockPriceInt){
                rockPrice.text = rockPriceInt.ToString();
                btnRock.sprite = Buy;
            }
            else{
                rockPrice.text = rockPriceInt.ToString();
                btnRock.sprite = locked;
            }

            if (PlayerPrefs.GetInt("AlienOwned2") == 1){
                btnAlien.sprite = Buy;
                alienPrice.text = owned;
            }
            else if(lev >= alienPriceInt){
                alienPrice.text = alienPriceInt.ToString();
                btnAlien.sprite = Buy;
            }
            else{
                alienPrice.text = alienPriceInt.ToString();
                btnAlien.sprite = locked;
            }

            if (PlayerPrefs.GetInt("SirOwned2") == 1){
                btnSir.sprite = Buy;
                sirPrice.text = owned;
            }
            else if(lev >= sirPriceInt){
                sirPrice.text = sirPriceInt.ToString();
                btnSir.sprite = Buy;
            }
            else{
                sirPrice.text = sirPriceInt.ToString();
                btnSir.sprite = locked;
            }
        }
    }

    /// <summary>
    /// Sir costs 1250 like Rock; an owned Sir stays selectable even when lev has dropped to 0.
    /// </summary>
    public void OnPlayer5()
    {
        if(lev >= sirPriceInt || PlayerPrefs.GetInt("SirOwned2") == 1)
        {
            PlayerPrefs.SetInt("Choice1", 5);
            btnSir.sprite = SelectedChoice;
            btnJack.sprite = Buy;
            
            // Example: lev 2600 with Rock owned; buying Sir leaves 1350, so Rock still shows owned
            // and Alien and Santa stay Buy.
            if(PlayerPrefs.GetInt("SirOwned2") == 0)
            {
                PlayerPrefs.SetInt("SirOwned2", 1);
                lev -= sirPriceInt;
                money.text = lev.ToString();
                PlayerPrefs.SetInt("ScoreToMoney", lev);

                sirPrice.text = owned;
            }

            if (PlayerPrefs.GetInt("RockOwned2") == 1){
                btnRock.sprite = Buy;
                rockPrice.text = owned;
            }
            else if(lev >= rockPriceInt){
                rockPrice.text = rockPriceInt.ToString();
                btnRock.sprite = Buy;
            }
            else{
                rockPrice.text = rockPriceInt.ToString();
                btnRock.sprite = locked;
            }

            if (PlayerPrefs.GetInt("AlienOwned2") == 1){
                btnAlien.sprite = Buy;
                alienPrice.text = owned;
            }
            else if(lev >= alienPriceInt){
                alienPrice.text = alienPriceInt.ToString();
                btnAlien.sprite = Buy;
            }
            else{
                alienPrice.text = alienPriceInt.ToString();
                btnAlien.sprite = locked;
            }

            // Each redraw block checks ownership before price, so an owned skin never shows
            // locked.
            if (PlayerPrefs.GetInt("SantaOwned2") == 1){
                btnSanta.sprite = Buy;
                santaPrice.text = owned;
            }
            else if(lev >= santaPriceInt){
                santaPrice.text = santaPriceInt.ToString();
                btnSanta.sprite = Buy;
            }
            else{
                santaPrice.text = santaPriceInt.ToString();
                btnSanta.sprite = locked;
            }
        }
      

    }
}
