using UnityEngine;
using MadLevelManager;

/// <summary>
/// Records the stars its end panel earned for the current level.
/// </summary>
public class Star : MonoBehaviour
{
    void Start()
    {
        GameOverPanelManager panel = GetComponent<GameOverPanelManager>();
        MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_1", panel.s1);
        MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_2", panel.s2);
        MadLevelProfile.SetLevelBoolean(MadLevel.currentLevelName, "star_3", panel.s3);
    }
}
