/*
 * Carries one bool, winORlose, as data handed to a UI when it opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettlementPanelData : BaseUIData
{
    public bool winORlose;
}
