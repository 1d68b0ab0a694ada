using UnityEngine;

public class exitbutton:MonoBehaviour {
    public bool isFullEdition;
    /// <summary>
    /// when clicking it will be rate us in marketplace ios and android
    /// </summary>
    public Texture rateButton;
    /// <summary>
    /// when clicked it opens the developer page in the store
    /// </summary>
    public Texture moreButton;
    /// <summary>
    /// when clicking will take exit from the app/game using Application.Quit();
    /// </summary>
    public Texture exitButton;
    /// <summary>
    /// while clicking starting the game
    /// </summary>
    public Texture StartButton;
    /// <summary>
    /// how to play image
    /// </summary>
    public Texture howToPlay;
    /// <summary>
    /// buy full version
    /// </summary>
    public Texture buyFullVersion;
    public string fullVersionURL;
    /// <summary>
    /// Help texture 
    /// </summary>
    public Texture helpTextImage;
    /// <summary>
    /// original author, shown after tapping more than 200 times on the credits screen
    /// </summary>
    public Texture originalAuthor;
    /// <summary>
    /// this is the buyfullImage. used as the buy full version button when it is not the full edition
    /// </summary>
    public Texture buyFull;
    /// <summary>
    /// when you click on buy full version,, credits shows here 
    /// </summary>
    public Texture creditsImage;
    /// <summary>
    /// back option image in the screen 
    /// </summary>
    public Texture backt;
    public Texture rightEmpty;
    /// <summary>
    /// title button image 
    /// </summary>
    public Texture tittleButton;

    /// <summary>
    /// temporary variable for creditsImage backup and reuse eg: originalAuthor and reset again
    /// </summary>
    private Texture originalCreditsImage;
    /// <summary>
    /// bool variable which decides whether to show or hide the menu screen 
    /// </summary>
    private bool mainMenu = true;
    /// <summary>
    /// sound played when a menu button is clicked
    /// </summary>
    public AudioSource clickSound;
    /// <summary>
    /// number of taps counted on the credits screen
    /// </summary>
    public int tapsCount;
    /// <summary>
    /// displayHowToPlay
    /// </summary>
    private bool displayHowToPlay;
    /// <summary>
    /// credits bool to show true and hide false
    /// </summary>
    public bool boolCredits;
    public float creditsAdjust;
    public Vector4[] bars = new Vector4[5];
    /// <summary>
    /// The free edition stores isFull as -1, swaps in the buy texture and sets up the banner ad.
    /// </summary>
    void Start() {
        string id = "YOUR_AD_UNIT_ID";
        if(!isFullEdition) {
            PlayerPrefs.SetInt("isFull" , -1);
            buyFullVersion = buyFull;
AdvertisementHandler.Instantiate(id , AdvertisementHandler.AdvSize.BANNER , AdvertisementHandler.AdvOrientation.HORIZONTAL , AdvertisementHandler.Position.TOP , AdvertisementHandler.Position.CENTER_HORIZONTAL , false , AdvertisementHandler.AnimationInType.SLIDE_IN_LEFT , AdvertisementHandler.AnimationOutType.FADE_OUT , AdvertisementHandler.LevelOfDebug.LOW);
// Ads are enabled before they are shown and then hidden.
AdvertisementHandler.EnableAds();
AdvertisementHandler.ShowAds();
AdvertisementHandler.HideAds(); 
        }
        originalCreditsImage = creditsImage;
        // Each bar is a set of divisors: left is width/x, top is height minus height/y, size is
        // width/z by height/w.
        bars[1] = new Vector4(3.02f,10.33f,2.72f,7.34f);
        bars[0] = new Vector4(0,10.33f,2.72f,7.34f);
        bars[2] = new Vector4(1.55f,10.33f,2.72f,7.34f);

        // These checks run in order, so later ones override. Width 600 ends on 8.45, width 710 on
        // 9.40, width 450 on 11.69, and width 400 or less keeps 10.33.
        if(Screen.width >400) {
            bars[1] = new Vector4(3.02f,11.69f,2.72f,6.857f);
            bars[0] = new Vector4(0,11.69f,2.72f,6.857f);
            bars[2] = new Vector4(1.55f,11.69f,2.72f,6.857f);
        }
        if(Screen.width>500 && Screen.width<721) {
            bars[1] = new Vector4(3.02f,8.45f,2.72f,6.857f);
            bars[0] = new Vector4(0,8.45f,2.72f,6.857f);
            bars[2] = new Vector4(1.55f,8.45f,2.72f,6.857f);
        }
        if(Screen.width>700) {
            // At 800 by 480 this bar is about 294 by 70 pixels, with its top near 429.
            bars[1] = new Vector4(3.02f,9.40f,2.72f,6.857f);
            bars[0] = new Vector4(0,9.40f,2.72f,6.857f);
            bars[2] = new Vector4(1.55f,9.40f,2.72f,6.857f);
        }
        Debug.Log("res width "+Screen.width+" height is "+Screen.height);
    }
    void Update() {
        // This is set every frame so the screen never dims while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if(boolCredits) {
            Debug.Log("control camere here bool ");
            // A multi-tap touch adds one per frame for as long as it lasts, not once per tap.
            if(Input.touchCount > 0 && Input.GetTouch(0).tapCount >1) {
                tapsCount++;
            }
            // After more than 200 counts the credits show the originalAuthor texture and the count
            // starts over.
            if(tapsCount >200) {
                creditsImage = originalAuthor;
                tapsCount = 0;
            }

        }
        else {
            // Leaving the credits restores the normal image and clears the count.
            tapsCount = 0;
            creditsImage = originalCreditsImage;
        }
    }
    void displayCredits() {
        mainMenu = false;
        boolCredits = true;
    }

    void disPlayHowToPlaylate() {
        displayHowToPlay = true;
        mainMenu = false;
    }
    void disPlayCredits() {
        boolCredits = true;
        mainMenu = false;
    }
    void OnGUI() {
        // The main menu takes precedence, then how-to-play, then credits.
        if(mainMenu) {
            drawMainMenu();
        }
        else if(displayHowToPlay) {
            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height) , helpTextImage);
            // The back button uses the bars[0] layout and is 0.1 pixel narrower than the menu
            // button.
            if(GUI.Button(new Rect(0 , Screen.height-(Screen.height/bars[0].y) , (Screen.width/bars[0].z)-0.1f , Screen.height/bars[0].w) , backt , GUIStyle.none)) {
                mainMenu = true;
                displayHowToPlay = false;
            }
        }
        else if(boolCredits) {
            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height) , creditsImage);
            if(GUI.Button(new Rect(0 , Screen.height-(Screen.height/bars[0].y) , (Screen.width/bars[0].z)-0.1f , Screen.height/bars[0].w) , backt , GUIStyle.none)) {
                mainMenu = true;
                boolCredits = false;
            }
        }
    }
    void a1() {
        Application.LoadLevel("levelSelection");
    }

    void drawMainMenu() {
        if(GUI.Button(new Rect(Screen.width/(bars[1].x) , Screen.height-(Screen.height/(bars[1].y)) , Screen.width/bars[1].z , Screen.height/bars[1].w) , rateButton , GUIStyle.none)) {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.norverel.stumpitFree");

        }
        if(GUI.Button(new Rect(Screen.width/bars[2].x , Screen.height-(Screen.height/(bars[2].y)) , Screen.width/bars[2].z , Screen.height/bars[2].w) , exitButton , GUIStyle.none)) {
            Application.Quit();
        }
        if(GUI.Button(new Rect(0 , Screen.height-(Screen.height/bars[0].y) , Screen.width/bars[0].z , Screen.height/bars[0].w) , moreButton , GUIStyle.none)) {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Games+Studio");

        }
        if(GUI.Button(new Rect(Screen.width/4.285f , Screen.height/3 , Screen.width/1.6f , Screen.height/10) , StartButton , GUIStyle.none)) {
            // Invoke finds the method by name, so renaming a1 or the display methods breaks these
            // buttons without an error. The 0.2 second delay lets the click sound start first.
            Invoke("a1" , 0.2f);
            clickSound.Play();
        }
        if(GUI.Button(new Rect(Screen.width/4.285f , Screen.height/2.26f , Screen.width/1.6f , (Screen.height/10)) , howToPlay , GUIStyle.none)) {
            Invoke("disPlayHowToPlaylate" , 0.2f);
            clickSound.Play();
        }
        if(GUI.Button(new Rect(Screen.width/4.285f , Screen.height/1.8f , Screen.width/1.6f , (Screen.height/10)+creditsAdjust) , buyFullVersion , GUIStyle.none)) {
            clickSound.Play();
            Debug.Log("is bool is"+isFullEdition);
            // The free edition opens the store page; the full edition shows the credits.
            if(!isFullEdition) {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.norverel.stumpit");
            }
            else {
                Invoke("disPlayCredits" , 0.2f);
            }

        }
        if(GUI.Button(new Rect(Screen.width/4.285f , Screen.height/8f , Screen.width , Screen.height/12f) , tittleButton , GUIStyle.none)) {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Norverel");
        }
    }
}
