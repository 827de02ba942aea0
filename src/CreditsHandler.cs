/*
 * Shows a fixed set of credits pages one at a time in a Unity UI panel, with a header and
 * Prev/Next buttons. initiate_my_stuff must run first: it fetches the ImageReferencer from DM,
 * swaps sprites on the listed buttons using it, and fills credits_texts, the list every page
 * lookup indexes. show_credits is the one display path. next_creditspage and prev_creditspage call
 * it with the stored page plus or minus one. On its first call it sizes the panel, and on every
 * call it writes the page text and header and toggles the buttons by position.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CreditsHandler : ManagersThatResizeStuff
{

    /// <summary>
    /// Scene references set in the inspector. DM must carry an ImageReferencer, and Headertext and
    /// Creditstext must carry a Text component, because show_credits writes to them.
    /// </summary>
    public GameObject DM, CreditsPanel, Headertext, NextBtn, PrevBtn, Creditstext;

    /// <summary>
    /// Fetched from DM in initiate_my_stuff and null until then, so choose_button_sizes can only
    /// run after that assignment.
    /// </summary>
    [HideInInspector] private ImageReferencer pic_ref;
    /// <summary>
    /// 1-based number of the page on screen. show_credits subtracts one to get the list index, so
    /// page 1 reads credits_texts[0].
    /// </summary>
    private int creditspageshowing;
    /// <summary>
    /// Guard that limits the panel resize in check_creditpanel_size to the first display.
    /// </summary>
    private bool creditspanelsized;
    // --------- various UI things -------------
    public List<GameObject> to_be_sized_medium_buttons;
    /// <summary>
    /// Like the medium list, these get their sprite replaced in choose_button_sizes. This list gets
    /// sized_big_button(false) and the LARGE list below gets sized_big_button(true).
    /// </summary>
    public List<GameObject> to_be_sized_big_buttons;
    public List<GameObject> to_be_sized_big_buttons_LARGE;
    /// <summary>
    /// Page texts in display order. The list is empty until initiate_my_stuff fills it. Its Count
    /// is the page total shown in the header and the limit for the Next button.
    /// </summary>
    [HideInInspector]
    private List<string> credits_texts = new List<string>();

    // Use this for initialization
    void Start()
    {
        // Navigation is relative to this value, so pressing Next before any show_credits call
        // would request page 2.
        creditspageshowing = 1; //page 1
        creditspanelsized = false;
    }


    /// <summary>
    /// Replaces the sprite on each listed button's Image with one supplied by pic_ref. Every listed
    /// object needs an Image component, and pic_ref must already be set.
    /// </summary>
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
    /// <summary>
    /// Must be called before show_credits. It binds pic_ref, restyles the buttons and rebuilds the
    /// page list.
    /// </summary>
    public void initiate_my_stuff()
    {

        pic_ref = DM.GetComponent<ImageReferencer>();
        // Runs after pic_ref is assigned because choose_button_sizes reads it.
        choose_button_sizes();

        // A fresh list is created rather than appended to, so repeated calls still leave exactly
        // seven pages instead of duplicating them.
        credits_texts = new List<string>();
        // Each Add becomes one page in order. The first six texts end with a <CONTINUED> line,
        // while the seventh closes the credits.
        credits_texts.Add("This game was essentially developed by a single hobby developer, ALEX MORROW. But I can't thank all those people enough that have contributed their graphics and audio art to the community:\n\nMost Music by NightQuill (http://nightquill.example) [CC BY 3.0 license], tunesmith, bardic, Veltrin and CragTone (also found by user name at http://opengameart.org [CC BY 3.0], with some bardic music under CC0). 'Strange Land' track for the deserted chaos rift by Marco Ventrelli(more from this artist likely coming in my next projects). Other great atmospheric pieces by Ivan Sorokin (http://sorokin-music.example) under CC BY 3.0 and 4.0, Thespider.wav by soundfox2201 @ http://soundfox2201.example/ [CC BY 3.0], and Dragon Warrior by wolfy7 @ http://wolfie7.example/ [CC BY 3.0].\nTHANKS FOR CREATING SUCH AWESOME MUSIC AND AMBIENCE TRACKS!! And in terms of bardic also for the map making tutorial!\nFor complete licence terms please check the Creative Commons License: http://creativecommons.org/licenses/by/3.0/\n\n<CONTINUED>");

        credits_texts.Add("Some pieces of music are from Paul Renner @ www.soundlibrary.example, licenced under CC BY 4.0. (see http://creativecommons.org/licenses/by/4.0/). Magic and Breathing sound by EchoFieldTV under CC BY 3.0 @ http://echofieldtv.example/. Tadaa1/Fanfare sound by fxkeeper @ http://fxkeeper.example/ under CC BY 3.0. Player Death sound by Lukas Fenwick under CC-BY-3.0 (http://cubeengine.com/forum.php4?action=display_thread&thread_id=2164). Spell sounds starter pack from qRin (unmodified) used under CC-BY-SA 3.0 @ opengameart.org. Party Death 'Game Over II' theme from Veltrin (unmodified) used under CC-BY 3.0 @ opengameart.org. Music and sounds above have NOT been altered other than converting to mp3 format where relevant. \n\n<CONTINUED>");

        credits_texts.Add("A lot of the tileset images were drawn by Thomas R. Halden as part of the TOME and Dungeon Odissey projects. What a great work of art they are, and so vast amounts of tiles, many thanks Thomas!  Thomas's work is published under the following Creative Commons License CC BY 3: http://creativecommons.org/licenses/by/3.0/. You can download more of Thomas's tilesets here:\nhttp://tiles-archive.example/tome/index.htm and http://tiles-archive.example/tome/tiles/DO/tome-dotiles.htm\n\nPart of the graphic tiles used in this program is from the Public domain roguelike tileset 'RLTiles'. Some of the tiles have been used as a basis for modifications by Alex Morrow. You can find the original tileset at: http://rltiles.sf.net.\nYou can find Dungeon Crawl Stone Soup modified tilesets at: http://code.google.com/p/crawl-tiles/downloads/list.\nSome CC0 art from KAMORI is part of the DCSS but there is also more from Kamori I used that is CC0, from opengameart.org.\nBig thanks to KAMORI as well for his other CC-BY-SA-3 art, some great monsters and other things (KAMORI Room's pixel art is published at http://pixel-room.example/diary/).\nOther great artwork (PD CC0 and CC-BY 3) from 9Rune4, you can find most of his work and detailed licence termshere: runeart.example and 9rune4.example.\n\n<CONTINUED>");

        credits_texts.Add("'Wilderness Tileset', 'Hard Vaccum', 'Circle Graphic Artfile' art by Robert Ashford (CC-BY 3.0, artgarden.example), which were my inspiration for many small elements.\nThanks also to Gerd 'Pixels' Hallmann for his awesome tilesets (Drachenhort and others), visit his site http://www.gerdspixels.example/ for all his great works of art.\n\nA small number of tiles also stem from work from vKell, mossBloom, DrQuandor, Pix3D as part of the Warlock’s Gauntlet’s spell icons.  Thanks!\nThanks also to Tomas Vaitkus for some skill and spell icons (http://opengameart.org/content/skill-item-and-spell-icons).\nAnd to KRAM for health/mana bars, and Talven for some GBtiles I re-colored.  And thanks to Megan Rose Calder for some nice item images (GreenCraft.example). You can find their artwork and much more at opengameart.org.\n\n<CONTINUED>");

        credits_texts.Add("Big thanks to Pyrandel, because I used some tiles from his vast amount of artwork (as published in bulk on OGA by Korvex), and the quality is just astonishing!\nThanks to MrBadger for his worldmapoverworld tileset, from which I used the village/castle/lair tiles. And thanks to Orvane who did some of the original artwork for such tiles and from whom I also used a few more inventory items.\nAnd Robert Ashford,bardic,Orvane,Korvex for opengameart.org/content/2d-lost-garden-zelda-style-tiles-winter-theme-with-additions (CC-BY-SA 3.0). I also used some artwork from Bluemarsh (http://bluemarsh.example) and Tonal(.../users/Tonal) and ashfall (http://ashfall.example) and Veyzrath (http://opengameart.org/content/dungeon-tbs), bardic (Aleona's Tales gfx) and plimber (http://plimber.example). Great art and inspiration provided by you all, thank you for sharing!!\n\n<CONTINUED>");

        credits_texts.Add("MANY thanks to all the fans who have contributed ideas, bug reports, puns, and even graphics!\nParticular thanks go to Sam Teller, Owen Brackley, Lars Nyqvist, Elliot Crane and Dale Prior for making pixelart graphics for me to use in DoC, it would not all look so pretty in the castle if they hadn't chipped in and made some nice tiles where I did not have any suitable ones.  Cheers!\n\nAnd a special THANK YOU to my present and continuing Patreon supporters, who want me to make many more games/expansions! Particular high contributions: Harold James Finch, Sam Teller, Marcus T, Adrian Holloway, Neil Bramford and Simon Tarrant. I hope I bring you ever more joy with my games!\n\n<CONTINUED>");

        // Last page. With seven entries, show_credits(7) hides Next because Count 7 is not greater
        // than 7.
        credits_texts.Add("Thanks to the Tango Desktop Project which I have used some smiley icons from, they are doing a fabulous job at establishinga consistent graphical user interface experience for free and Open Source software.\nYou can find their work at http://tango.freedesktop.org.\n\nIf you intend to use any of the artwork in this game you should obtain it from the licence owners above directly and note the applicable licence terms.  All other content and artwork that is not the artwork referenced above or on the other credits pages is copyrighted and shall not be used or distributed without my prior explicit written consent.\n\nMANY THANKS TO MY PLAY TESTERS, in particular Gavin 'sprocket' Hale!  Also to my brother Stefan who was the first to give me brutal but necesary feedback on the feel of the game UI back in 2014. And to Colin Reyes, Ronald 'nitro' Pask and  my other colleagues at work who took it for a spin on occasion.\n\nHope you enjoy the game!   Alex Morrow (support@dungeon-game.example).");


    }
    /// <summary>
    /// Sizes CreditsPanel through the inherited makeRectfit32 on the first call only. The flag is
    /// set before the call, so later calls do nothing.
    /// </summary>
    private void check_creditpanel_size()
    {
        if (!creditspanelsized)
        {
            creditspanelsized = true;
            makeRectfit32(CreditsPanel, 2);
        }
    }

    /// <summary>
    /// Steps forward from the stored page. show_credits hides this button on the last page, which
    /// keeps normal UI use within range.
    /// </summary>
    public void next_creditspage()
    {
        show_credits(creditspageshowing + 1);
    }
    /// <summary>
    /// Steps back from the stored page. The Prev button is hidden on page 1, so normal UI use never
    /// asks for page 0.
    /// </summary>
    public void prev_creditspage()
    {
        show_credits(creditspageshowing - 1);
    }
    /// <summary>
    /// Displays the given 1-based page. The number is not clamped here, so callers must pass a
    /// value from 1 to Count. For example, with seven pages show_credits(3) shows credits_texts[2],
    /// sets the header to CREDITS PAGE 3 OF 7, and leaves both buttons active.
    /// </summary>
    public void show_credits(int newcreditspage)
    {

        // The panel is sized before any text is written, on the first display only.
        check_creditpanel_size();

        creditspageshowing = newcreditspage;
        Creditstext.GetComponent<Text>().text = "" + credits_texts[creditspageshowing - 1];

        Headertext.GetComponent<Text>().text = "CREDITS PAGE " + creditspageshowing + " OF " + credits_texts.Count;

        // Next stays visible only while a later page exists.
        if (credits_texts.Count > creditspageshowing)
        {
            NextBtn.SetActive(true);
        }
        else
        {
            NextBtn.SetActive(false);
        }
        // Prev is hidden on page 1 and shown on every later page.
        if (creditspageshowing > 1)
        {
            PrevBtn.SetActive(true);
        }
        else
        {
            PrevBtn.SetActive(false);
        }

    }
    // Update is called once per frame
    void Update()
    {

    }

}
