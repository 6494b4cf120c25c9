using UnityEngine;

namespace Com.Google.Android.Gms.Games.Stats {
	/**
	 * An object for retrieving statistics about a player.
	 */
	public interface Stats {

		/**
		 * Loads the player's stats.
		 *
		 * @param forceReload If true, this call will clear any locally cached data and attempt to
		 * fetch the latest data from the server. This would commonly be used for something like a
		 * user-initiated refresh. Normally, this should be set to {@code false} to gain advantages
		 * of data caching.
		 * @return The result will contain a PlayerStats upon success.
		 */
		Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}
}
