using UnityEngine;

// service interfaces
public class PublisherLib
{
    private Report m_reporter;

    /// <summary>
    /// Protected, so only subclasses or the fallback in instance can create it.
    /// </summary>
    protected PublisherLib()
    {
        // Exists only to defeat instantiation.
    }

    public Report reporter
    {
        get
        {
            // A missing reporter is replaced by a base Report whose methods do nothing, so callers
            // never get null.
            if(m_reporter == null)
            {
                Debug.Log("reporter is not initialized.");
                m_reporter = new Report();
            }
            return m_reporter;
        }
    }

    /// <summary>
    /// Must be called with a platform subclass before use; otherwise instance falls back to a base
    /// object whose methods do nothing.
    /// </summary>
    public static void Init(PublisherLib lib, Report reporter)
    {
        s_instance = lib;
        s_instance.m_reporter = reporter;
    }

    public static PublisherLib instance
    {
        get
        {
            if(s_instance == null)
            {
                DebugUtils.Log("PublisherLib is not initialized.");
                s_instance = new PublisherLib();
            }
            return s_instance;
        }
    }
    
    public virtual void ActivateMoreGames()
    {
    }

    public virtual void ActivateRating()
    {
    }

	public void ActivateRating(string sceneName)
	{
		// Asks for a rating at most once per scene name, using a persistent flag in GameState.
		if(GameState.SetIfNot("rating_did_shown_for_"+sceneName, true))
			ActivateRating();
	}
    
    public virtual void ActivateSplash()
    {
    }

    public virtual void ActivateAds()
    {
    }

    public virtual void DeactivateAds()
    {
    }

    public virtual void ShowSupport()
    {
    }

    public virtual void TellAFriend(string emailAddress, string subject, string body)
    {
    }

    public virtual string GetTellAFriendLink()
    {
        // The base class offers no link; subclasses override this.
        return string.Empty;
    }

    public virtual void ShowPrivacy()
    {
    }

    public virtual void ShowTerms()
    {
    }

	public virtual void ShowRatingMessage(string title, string message, string rateBtnText, string cancelBtnText)
	{
	}
    
    private static PublisherLib s_instance = null;
}

/// <summary>
/// Analytics hooks; every method does nothing here and is meant to be overridden per service.
/// </summary>
public class Report
{
    public Report()
    {
    }

    /**
     * The main menu appeared on screen.
     */
    public virtual void MainMenuShow() {}

    public virtual void RateMainMenuCanceled() {}

    /**
     * The options template was shown.
     */
    public virtual void OptionsShown() {}

    /**
     * The purchase main menu has been activated
     */
    public virtual void PurchaseMainMenuShown() {}

    /**
     * The upsell screen has shown.
     * Reasons include:
     * - MainMenu: from the IAP section of the main menu
     * - Extras: from the IAP section of the extras or rating screen
     * - DemoComplete: the end of the demo game screen
     */
    public enum UpsellScreenReason
    {
        MainMenu,
        Extras,
        DemoComplete
    };
    public virtual void UpsellScreenShown(UpsellScreenReason source) { }

    /**
     * A level has started.
     * @param levelID An identifier for the level.
     */
    public virtual void LevelStart(string levelID) { }

    /**
     * A level has been completed.
     * @param levelID An identifier for the level.
     */
    public virtual void LevelFinish(string levelID) { }

    /**
     * A minigame has started.
     * @param miniGameID An identifier for the minigame.
     */
     public virtual void MiniGamesStart(string miniGameID) { }

    /**
     * A minigame has been skipped.
     * @param miniGameID An identifier for the minigame.
     */
    public virtual void MiniGameSkipped(string miniGameID) { }

    /**
     * A minigame has been completed.
     * @param miniGameID An identifier for the minigame.
     */
    public virtual void MiniGameFinished(string miniGameID, bool skipped = false) { }

    /**
     * The player has earned a achievement.
     * @param achievementID An identifier for the achievement
     */
    public virtual void AchievementEarned(string achievementID) { }

    /**
     * A profile has changed.
     * @param newProfile The player's profile.
     */
    public virtual void ProfileChanged(Profile newProfile) {}

    /**
     * The player presses the tell a friend button
     */
    public virtual void TellAFriendTapped() {}

    /**
    * Button tapped in the in app purchase section
    */
	public enum IAPAction
    {
        BuyButtonTap,
        AlreadyPurchsedBtnTap,
        LeterBtnTap,
        CloseBtnTap
        
    }
    public virtual void IAPButonTapped(IAPAction action) { }

    /**
     * Called when game is completed
     */
    public virtual void GameCompleted() {}

	public virtual void MainMenuButtonClicked(string buttonName) {}

	public virtual void MovieWatched(string movienName, bool skipped) {}

	/// <summary>
	/// A price of -1 means the price is unknown.
	/// </summary>
	public virtual void InAppPurchased(string id, float price = -1) {}

	public virtual void FullContentUnlocked() {}

}
