/*
 * Wires up the buttons of a store or menu panel and keeps the MusicOpen and SoundOpen switches in
 * step with the scene. Start turns off the background audio when music is off and sets the mute
 * icons on the two main panels. It then hooks every child button whose name is in a fixed list to
 * OnClick. OnClick plays a click sound when sound is on and then acts on the button's name.
 */
using UnityEngine;
using UnityEngine.UI;


public class StoreBtn : Top
{
    GameObject panel;
    private GameObject musicIcon;
    private GameObject soundIcon;
    private GameObject bgaui;
    void Start()
    {
        bgaui = GameObject.FindGameObjectWithTag("BgAudio");
        if (!MusicOpen)
        {
            if (bgaui != null)
                bgaui.GetComponent<AudioSource>().enabled = false;
        }
        // The Music and Sound icon objects are looked up only on these two panels; on other panels
        // musicIcon and soundIcon stay null, so their Music and Sound buttons would fail here.
        if (this.name == "UI"||this.name== "UI (1)")
        {
           
            musicIcon = GameObject.FindGameObjectWithTag("Music");
            soundIcon = GameObject.FindGameObjectWithTag("Sound");
            if (!MusicOpen)
            {
                musicIcon.GetComponent<Image>().enabled = true;
            }
            else
            {
                musicIcon.GetComponent<Image>().enabled = false;
            }

            if (!SoundOpen)
            {
                soundIcon.GetComponent<Image>().enabled = true;
            }
            else
            {
                soundIcon.GetComponent<Image>().enabled = false;
            }
            
        }
        // Only direct children with these exact names are hooked; names with no case in OnClick,
        // such as btn5 or btn66, just play the click sound.
        string[] btnNames = new string[] { "btn1", "btn2", "btn3", "btn4", "btn5", "btn6", "Close", "AddCoins","AddDiamond","Play1","Play2","Music","Sound","btn11","btn22","btn33","btn44","btn55","btn66" };
        foreach (string btnName in btnNames)
        {


            Transform btnObj = transform.Find(btnName);

            if (btnObj != null)
            {

                Button btn = btnObj.GetComponent<Button>();

                if (btn != null)
                {

                    // btnObj is declared inside the loop, so each listener captures its own
                    // button.
                    btn.onClick.AddListener(() => { OnClick(btnObj); });
                }

            }

        }


    }
    void Update()
    {

        // While music is on, the background AudioSource is enabled again every frame, which undoes
        // the disable done in Start once music is switched back on.
        if (MusicOpen)
        {
            if (bgaui == null)
            {
                return;
            }
            bgaui.GetComponent<AudioSource>().enabled = true;
        }
        
    }
    void OnClick(Transform sender)
    {
        if (SoundOpen)
        {
            Instantiate(Resources.Load("Audio/BtnClickAudio", typeof(GameObject)));
        }
        switch (sender.name)
        {
            case "Music":
                if (MusicOpen)
                {
                    // Turning music off deactivates the whole background object; the icon is shown
                    // while music is off.
                    bgaui.SetActive(false);
                    musicIcon.GetComponent<Image>().enabled = true;
                    MusicOpen = false;
                    
                }
                else
                {
                    bgaui.SetActive(true);
                    musicIcon.GetComponent<Image>().enabled = false;
                    MusicOpen = true;
                }
                break;
            case "Sound":
                Debug.Log(SoundOpen);
                if (SoundOpen)
                {
                    soundIcon.GetComponent<Image>().enabled = true;
                    SoundOpen = false;
                }
                else
                {
                    soundIcon.GetComponent<Image>().enabled = false;
                    SoundOpen = true;
                }
                break;
            case "AddCoins":
                // Only one Buy panel exists at a time: an open one is destroyed before a new one
                // is made. The new panel is placed under this panel with its local layout kept,
                // then moved 0.3 units down in world space.
                if (panel != null)
                {
                    Destroy(panel);
                }
                panel = (GameObject)Instantiate(Resources.Load("Buy", typeof(GameObject)));
                panel.transform.SetParent(transform, false);
                panel.transform.position += new Vector3(0, -0.3f, 0);
                break;
            case "AddDiamond":
                if (panel != null)
                {
                    Destroy(panel);
                }
                panel = (GameObject)Instantiate(Resources.Load("Buy", typeof(GameObject)));
                panel.transform.SetParent(transform, false);
                panel.transform.position += new Vector3(0, -0.3f, 0);
                break;
            case "Play1":
                MadLevelManager.MadLevel.LoadLevelByName("LevelSelect");
                break;
            case "Play2":
                MadLevelManager.MadLevel.LoadLevelByName("LevelSelect");
                break;
            case "Close":
                // Whatever the panel's name, the object is destroyed at the end of this frame; the
                // two SetActive calls only hide it before that.
                if(this.name=="CoinsStorePanel")
                {
                    this.gameObject.SetActive(false);
                }
                if (this.name == "DiamondStorePanel")
                {
                    this.gameObject.SetActive(false);
                }
                Destroy(transform.gameObject);
                break;
        }
    }
}
