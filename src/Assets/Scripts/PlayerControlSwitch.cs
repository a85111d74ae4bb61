/*
 * Tab toggles control between the first-person player and a second character. On the server the
 * first SecondCharacterController is used, and on clients the second. The player's walk speed is
 * set to zero while the character is controlled. Leaving the player needs canSwitch, but switching
 * back never does.
 */
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class PlayerControlSwitch : MonoBehaviour
{
    public FirstPersonController FirstPersonController;
    public SecondCharacterController SecondCharacterController;
    public SecondCharacterController SecondCharacterController2;
    public GameObject PressTab;
    public bool ControllingPlayer = true;
    public bool canSwitch;
    private float playerSpeed;
    public bool IsServer;

    void Update()
	{
		if (Input.GetKeyDown(KeyCode.Tab))
		{
            SwitchPlayers();
		}
	}

	public void SwitchPlayers()
    {
        PressTab.SetActive(false);
	    if (ControllingPlayer)
	    {
	        // The speed is saved before the canSwitch check so it can be restored later.
	        playerSpeed = FirstPersonController.m_WalkSpeed;
	        if (!canSwitch) return;
	    }

	    ControllingPlayer = !ControllingPlayer;
		if (IsServer) SecondCharacterController.enabled = !ControllingPlayer;
		else SecondCharacterController2.enabled = !ControllingPlayer;
	    FirstPersonController.m_WalkSpeed = ControllingPlayer ? playerSpeed : 0;
	    Debug.Log("SWITCH");
	}

    public void CanSwitch()
    {
        canSwitch = true;
        Debug.Log("CanSwitch = " + canSwitch);
        PressTab.SetActive(true);
    }

    public void CantSwitch()
    {
        canSwitch = false;
        Debug.Log("CanSwitch = " + canSwitch);
        PressTab.SetActive(false);
    }
}
