/*
 * Drives a help panel built from two sets of prebuilt page objects, normal help pages and boss tip
 * pages, showing one page at a time with a shared header and shared Prev/Next buttons.
 * is_this_bosshelp chooses which set the topic-list and navigation methods act on. show_help and
 * show_bosshelp each activate only their chosen page, hide the other set once when switching over,
 * and enable Next and Prev by position. initiate_my_stuff binds the ImageReferencer from DM and
 * restyles the listed buttons. The panel is resized once, on first display.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class HelpHandler : ManagersThatResizeStuff
{

    /// <summary>
    /// Inspector references. Headertext, NextBtn and PrevBtn are shared by both page sets, so
    /// whichever show method ran last decides their state.
    /// </summary>
    public GameObject DM, HelpPanel, Headertext, NextBtn, PrevBtn;
    /// <summary>
    /// Page objects in display order. Page n is element n-1 and is shown by toggling its active
    /// state.
    /// </summary>
    public List<GameObject> HelpPages = new List<GameObject>();
    public List<GameObject> BossHelpPages = new List<GameObject>();

    [HideInInspector] private ImageReferencer pic_ref;
    // --------- various UI things -------------
    public List<GameObject> to_be_sized_medium_buttons;
    public List<GameObject> to_be_sized_big_buttons;
    public List<GameObject> to_be_sized_big_buttons_LARGE;

    /// <summary>
    /// Set once check_helppanel_size has resized the panel.
    /// </summary>
    private bool helppanelsized;
    /// <summary>
    /// Current 1-based page in each set. The two are tracked separately, so Next and Prev continue
    /// from each set's own position.
    /// </summary>
    private int helppageshowing;
    private int bosshelppageshowing;
    /// <summary>
    /// Public so other code can switch modes, but Start resets it to false, overriding any
    /// inspector value.
    /// </summary>
    public bool is_this_bosshelp;
    /// <summary>
    /// True once every page in that set has been deactivated. A switch between sets then hides the
    /// other set in one pass instead of on every page turn.
    /// </summary>
    private bool help_hidden;
    private bool bosshelp_hidden;

    // Use this for initialization
    void Start()
    {
        helppageshowing = 1;
        helppanelsized = false;
        bosshelppageshowing = 1;
        is_this_bosshelp = false;
        help_hidden = false;
        bosshelp_hidden = false;
    }


    void choose_button_sizes()
    {
        for (int i = 0; i < to_be_sized_medium_buttons.Count; i++)
        {
            to_be_sized_medium_buttons[i].GetComponent<Image>().sprite = pic_ref.sized_medium_button();
        }
        for (int i = 0; i < to_be_sized_big_buttons.Count; i++)
        {
            to_be_sized_big_buttons[i].GetComponent<Image>().sprite = pic_ref.sized_big_button(false);
        }
        for (int i = 0; i < to_be_sized_big_buttons_LARGE.Count; i++)
        {
            to_be_sized_big_buttons_LARGE[i].GetComponent<Image>().sprite = pic_ref.sized_big_button(true);
        }
    }
    public void initiate_my_stuff()
    {
        pic_ref = DM.GetComponent<ImageReferencer>();
        choose_button_sizes();
    }

    //This function is declared for use in the editor where one can only call functions without any parameters.
    public void show_topiclist()
    {
        if (!is_this_bosshelp)
        {
            show_help(1);
        }
        else
        {
            show_bosshelp(1);
        }
    }
    /// <summary>
    /// These shortcuts open fixed page numbers in HelpPages, so reordering or removing page objects
    /// changes what they open. For example, the combat shortcut opens page 43, which is element 42.
    /// </summary>
    public void show_exploring_helppage()
    {
        show_help(2);
    }
    public void show_inventory_helppage()
    {
        show_help(24);
    }
    public void show_NPCs_helppage()
    {
        show_help(38);
    }
    public void show_combat_helppage()
    {
        show_help(43);
    }
    public void show_classes_helppage()
    {
        show_help(70);
    }
    public void show_other_helppage()
    {
        show_help(75);
    }

    //And these functions are needed for helppage navigation Prev/Next
    public void next_helppage()
    {
        // Moves within whichever set is active. A number past the last page is reset to 1 by
        // show_help and show_bosshelp.
        if (!is_this_bosshelp)
        {
            show_help(helppageshowing + 1);
        }
        else
        {
            show_bosshelp(bosshelppageshowing + 1);
        }
    }
    public void prev_helppage()
    {
        if (!is_this_bosshelp)
        {
            show_help(helppageshowing - 1);
        }
        else
        {
            show_bosshelp(bosshelppageshowing - 1);
        }
    }
    //function that checks what to show and hide on the help interface:
    public void show_help(int counter)
    {
        check_helppanel_size();

        // A counter past the last page falls back to page 1. For example, with 80 pages, 81 gives
        // 80 >= 80 and becomes 1.
        if (counter < 0 || counter - 1 >= HelpPages.Count)
        {
            counter = 1;
        }
        helppageshowing = counter;
        help_hidden = false;
        // Boss pages are deactivated only when the boss set was the one showing, as tracked by
        // bosshelp_hidden.
        if (!bosshelp_hidden)
        {
            for (int i = 0; i < BossHelpPages.Count; i++)
            {
                BossHelpPages[i].SetActive(false);
            }
            bosshelp_hidden = true;
        }

        // Activates only the element at index helppageshowing-1 and deactivates all others.
        for (int i = 0; i < HelpPages.Count; i++)
        {
            if (helppageshowing - 1 == i)
            {
                HelpPages[i].SetActive(true);
            }
            else
            {
                HelpPages[i].SetActive(false);
            }
        }
        Headertext.GetComponent<Text>().text = "HELP PAGE " + helppageshowing + " OF " + HelpPages.Count;

        // Next is shown only while a later page exists, and Prev only after page 1.
        if (HelpPages.Count > helppageshowing)
        {
            NextBtn.SetActive(true);
        }
        else
        {
            NextBtn.SetActive(false);
        }
        if (helppageshowing > 1)
        {
            PrevBtn.SetActive(true);
        }
        else
        {
            PrevBtn.SetActive(false);
        }

    }

    public void show_bosshelp(int counter)
    {
        check_helppanel_size();

        // Same fallback as show_help, measured against the boss page count.
        if (counter < 0 || counter - 1 >= BossHelpPages.Count)
        {
            counter = 1;
        }
        bosshelp_hidden = false;
        // Mirrors show_help: normal pages are hidden only when switching over from them.
        if (!help_hidden)
        {
            for (int i = 0; i < HelpPages.Count; i++)
            {
                HelpPages[i].SetActive(false);
            }
            help_hidden = true;
        }
        bosshelppageshowing = counter;
        for (int i = 0; i < BossHelpPages.Count; i++)
        {
            if (bosshelppageshowing - 1 == i)
            {
                BossHelpPages[i].SetActive(true);
            }
            else
            {
                BossHelpPages[i].SetActive(false);
            }
        }
        Headertext.GetComponent<Text>().text = "BOSS TIPS " + bosshelppageshowing + " OF " + BossHelpPages.Count;

        if (BossHelpPages.Count > bosshelppageshowing)
        {
            NextBtn.SetActive(true);
        }
        else
        {
            NextBtn.SetActive(false);
        }
        if (bosshelppageshowing > 1)
        {
            PrevBtn.SetActive(true);
        }
        else
        {
            PrevBtn.SetActive(false);
        }

    }

    /// <summary>
    /// Sizes HelpPanel through the inherited makeRectfit32 the first time either set is shown.
    /// Afterwards the flag makes it a no-op.
    /// </summary>
    private void check_helppanel_size()
    {
        if (!helppanelsized)
        {
            helppanelsized = true;
            makeRectfit32(HelpPanel, 2);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
