// Stand-in for Ultimate Mobile's billing and ads: no store or ad network is reached, and nothing is ever paid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnionAssets.FLE {
	public class CEvent {
		public object data;
	}
}

public class UM_InAppProduct {
	public string id;
}

public class UM_PurchaseResult {
	public bool isSuccess;
	public UM_InAppProduct product;
}

public class UM_BillingConnectionResult {
	public bool isSuccess;
}

public class UM_InAppPurchaseManager {
	public static UM_InAppPurchaseManager instance = new UM_InAppPurchaseManager();
	public static event Action<UM_BillingConnectionResult> OnBillingConnectFinishedAction;
	public static event Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction;
	Dictionary<string, Action<UnionAssets.FLE.CEvent>> listeners = new Dictionary<string, Action<UnionAssets.FLE.CEvent>>();

	public void addEventListener (string eventName, Action<UnionAssets.FLE.CEvent> handler) {
		listeners.TryGetValue(eventName, out Action<UnionAssets.FLE.CEvent> handlers);
		listeners[eventName] = handlers + handler;
	}
	public void dispatch (string eventName, object data) {
		if (listeners.TryGetValue(eventName, out Action<UnionAssets.FLE.CEvent> handlers)) {
			handlers(new UnionAssets.FLE.CEvent { data = data });
		}
	}
	public void Init () {
		// Always reports a failed connection and contacts no store, whereas the real manager
		// reports the store's actual answer.
		UM_BillingConnectionResult result = new UM_BillingConnectionResult { isSuccess = false };
		dispatch("on_billing_connect_finished", result);
		OnBillingConnectFinishedAction?.Invoke(result);
	}
}

public class UM_AdManager {
	public static UM_AdManager instance = new UM_AdManager();
	public bool IsInited;
	public Dictionary<int, TextAnchor> banners = new Dictionary<int, TextAnchor>();
	public int interstitials;
	int lastBannerId;

	public void Init () {
		IsInited = true;
	}
	public int CreateAdBanner (TextAnchor anchor) {
		banners[++lastBannerId] = anchor;
		return lastBannerId;
	}
	public void DestroyBanner (int id) {
		banners.Remove(id);
	}
	public void StartInterstitialAd () {
		// Only counts the request; no ad is shown.
		interstitials++;
	}
}
