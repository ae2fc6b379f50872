using UnityEngine;

namespace ChartboostSDK
{
    /**
	 * Status bar behavior while an interstitial/rewarded video asset is presented.
	 */
    public enum CBStatusBarBehavior
    {
        /**
		 * The status bar will not be affected when a Chartboost interstitial/rewarded video asset is presented.
		 */
        Ignore,
        /**
		 * The status bar is not shown when the asset is presented, but
		 * the presence of the status bar itself can still be detected
		 * by tapping around its area. Tapping will present the status bar.
		 */
        RespectButtons,
        /**
		 * The status bar is not shown.
		 */
        Respect,
    }

    /**
     * Error codes for failed clicks.
     */
    public enum CBClickError
    {
        /**
         * The URI was invalid.
         */
        UriInvalid,
        /**
         * The URI was not recognized.
         */
        UriUnrecognized,
        /**
         * The end user is not of required age.
         */
        AgeGateFailure,
        /**
         * General internal error, this should never happen.
         */
        Internal
    }

    /**
     * Level types for tracking a user's level.
     */
    public enum CBLevelType
    {
        /**
         * The highest level ever reached.
         */
        HIGHEST_LEVEL_REACHED = 0x01,
        /**
         * Level/index within a grid-based game.
         */
        CURRENT_AREA = 0x02,
        /**
         * Level of a character.
         */
        CHARACTER_LEVEL = 0x03,
        /**
         * Index of an event that happens multiple times sequentially.
         */
        OTHER_SEQUENTIAL = 0x04,
        /**
         * Index of an event that happens multiple times nonsequentially.
         */
        OTHER_NONSEQUENTIAL = 0x05
    }
}
