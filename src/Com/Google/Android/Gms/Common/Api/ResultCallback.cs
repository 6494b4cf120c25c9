using UnityEngine;

namespace Com.Google.Android.Gms.Common.Api {
	/**
	 * A particular Result is a subclass of this interface, tailored to a particular API.
	 * <p>
	 */
	public interface ResultCallback<R>
	where R : Result{
		/// <summary>
		/// R is limited to Result, so the argument always has getStatus.
		/// </summary>
		void onResult(R arg_Result_1);
	}
}
