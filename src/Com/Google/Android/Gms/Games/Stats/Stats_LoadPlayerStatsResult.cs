namespace Com.Google.Android.Gms.Games.Stats {
	/**
	 * Holds the result of {@link Stats#loadPlayerStats(bool)}.
	 */
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {
		/**
		 * Get the PlayerStats object if the status of this result is LoadPlayerStatsResult.STATUS_OK.
		 *
		 * @return The PlayerStats object.
		 */
		PlayerStats getPlayerStats();
	}
}
