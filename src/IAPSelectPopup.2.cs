using UnityEngine;

/// <summary>
/// Popup events pass the sending popup, so one handler can serve several.
/// </summary>
public delegate void GlobalPopupEvent(GlobalPopup popup);
public delegate void GameModePopupConfrimEvent(GameModePopup popup, bool confirm);
public delegate void IAPSelectPopupEvent(IAPSelectPopup popup, IAPs itemSelected);
public delegate void IAPUseConfirmPopupEvent(IAPUseConfirmPopup popup);
