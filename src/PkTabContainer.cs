/*
 * Links tab buttons to panels by array index. Start gives each button its index and shows panel 0.
 * ActivePanel moves the selector onto the chosen button and activates only the matching panel.
 */
using UnityEngine;

public class PkTabContainer : MonoBehaviour {
    public PkTabButton[] tabButtons;
    public GameObject selector;
    public PkScene[] tabPanels;

    void Start()
    {
        for (int i = 0; i < tabButtons.Length; i++)
        {
            PkTabButton button = tabButtons[i];
            if (button != null)
            {
                button.Init(this, i);
            }
        }
        ActivePanel(0);
    }

    public void ActivePanel(int index)
    {
        // The index must be within tabButtons, so the call from Start needs at least one button.
        PkTabButton button = tabButtons[index];
        if (button != null && selector != null)
        {
            selector.transform.position = button.transform.position + Vector3.back;
        }
        PkScene panel = null;
        for (int i = 0; i < tabPanels.Length; i++)
        {
            panel = tabPanels[i];
            if (panel != null)
            {
                // For example, index 1 with three panels activates panel 1 and deactivates panels
                // 0 and 2.
                if (i == index)
                    panel.Activate();
                else
                    panel.DeActivate();
            }
        }
    }
}
