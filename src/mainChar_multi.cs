using UnityEngine;

/// <summary>
/// Gracz w trybie multiplayer: blokada strzalu jak w mainCharacterCtrl.
/// </summary>
public class mainChar_multi : MonoBehaviour {

	public void juzMozeStrzelac () {
		Invoke("juzMozeStrzelacCd", 0.9f);
	}

	private void juzMozeStrzelacCd () {
		globalData.dataGlobal.mozeStrzelac = false;
	}
}
