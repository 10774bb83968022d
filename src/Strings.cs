/// <summary>
/// Holds app-wide text and store settings, all set once in the constructor. AppStore chooses how
/// StoreLink and DeveloperLink are built. With AppStore set to GOOGLE here, only that branch runs,
/// and StoreLink appends BundleIdentifier. An AppStore value outside the three tested ones would
/// leave both link fields null, because they have no initializer. NotificationHeader is never
/// assigned, so it stays null. The remaining fields are fixed text, some of them beginning with a
/// space or holding line breaks.
/// </summary>
public class Strings : Persistent<Strings> 
{
    public string AppStore;
    public string AppName;
    public string BundleIdentifier; 
    public string StoreLink; 
    public string DeveloperLink; 
    public string NotificationHeader; 
    public string NotificationText; 
    public string CaptionText; 
    public string DescriptionText; 
    public string ShareText; 
    public string ResetHeader;
    public string ResetText;
    public string RewardHeader;
    public string RewardSubHeader;
    public string RewardText;
    public string RewardInfo;
    public string FreeHintsHeader;
    public string FreeHintsText;
    
    public Strings() 
    {
        AppStore = "GOOGLE";
        AppName = "Ball E";
        BundleIdentifier = "com.example.balle";
        if (AppStore == "GOOGLE")
        {
            StoreLink = "https://play.google.com/store/apps/details?id=" + this.BundleIdentifier;
            DeveloperLink = "https://play.google.com/store/apps/developer?id=Example+Studio";
        }
        else if (AppStore == "AMAZON")
        {
            StoreLink = "http://www.amazon.com/gp/mas/dl/android?p=" + this.BundleIdentifier;
            DeveloperLink = StoreLink + "&showAll=1";
        }
        else if(AppStore == "IOS")
        {
            StoreLink = "https://itunes.apple.com/us/app/idYOUR_APP_ID";
            DeveloperLink = "https://itunes.apple.com/us/artist/example-studio/idYOUR_ARTIST_ID";
        }
        ResetHeader = "RESET NOW";
        ResetText = "You are about to erase your game progress data. Are you sure?";
        //Reward
        RewardHeader = "WELCOME GIFT";
        RewardSubHeader = "Here are\n\n for you";
        RewardText = " HINTS";
        RewardInfo = "Enjoy";
        //Free Hints
        FreeHintsHeader = "FREE HINTS";
        FreeHintsText = " hints credited.\n Return daily for more.";
        //Default
        NotificationText = "Giving up so soon?\nHave you claimed your daily bonus today?";
        CaptionText = "CAN YOU HELP ME GUESS THE MOVIE FROM THE POSTER ?";
        DescriptionText = "Play the ultimate Movie Quiz free puzzle & challenge your overall movie knowledge in this ace movie poster quiz!";
        ShareText = "Check out this cool #Swipey #Ball game. I am loving it!";
    }
}
