/*
 * Manages the artifacts that the player buys with rubies. It saves which artifact type sits in
 * each slot, and that slot's level, in ObscuredPrefs, then turns those levels into bonus keys that
 * other code reads back. Slot i stores its type under "Artifact"+i, where 1000 means empty, and
 * its level minus one under "ArtifactD"+i. ArtifactBuy draws a random type, then either fills the
 * first empty slot or levels up the slot already holding that type. Each change runs through
 * ArtifactPrefs to rewrite the bonus keys, then ArtifactPanel and ArtifactText to refresh the slot
 * UI, and finally ArtifactBuyPanel to resize the scroll panel.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;

public class ArtifactManager : MonoBehaviour {
    public Text artifactsBuyingText;

    public Text artifactsText;
    public ItemManager im;
    public Prefs pf;
    public SoundManager sm;
    public Button artifactBtn;
    /// <summary>
    /// artifactUi, artifactImage, artifactText and artifactLevelText are indexed by slot, not by
    /// artifact type.
    /// </summary>
    public GameObject[] artifactUi;
    public Image[] artifactImage;
    public Text[] artifactText;
    public Text[] artifactLevelText;
    /// <summary>
    /// Indexed by artifact type, yet its Length also bounds every slot loop, so the slot arrays
    /// need at least this many entries.
    /// </summary>
    public Sprite[] artifactSprite;
    /// <summary>
    /// Indexed by artifact type. Awake fills it with hard-coded names and Test replaces them with
    /// localized ones; ArtifactDogamOn reads it, so Awake must have run first.
    /// </summary>
    string[] artifactName;
    string[] artifactInfo;
    public Text[] applyingText;
    /// <summary>
    /// Entries 0 and 1 both receive the artifact name in ArtifactDogamOn.
    /// </summary>
    public Text[] artifactUiText;
    public GameObject artifactUiDogam;
    public Image artifactUiImage;

    public RectTransform artifactBuyPanelTr;

    public Text miniGameText;
    public Text miniGameCollTimeText;

    /// <summary>
    /// Disables the buy button up front when every slot is at the level cap. It then restores each
    /// owned slot's UI from saved prefs and sizes the buy panel. The shown level is the stored
    /// ArtifactD value plus one, so a fresh slot reads LV. 1.
    /// </summary>
    void Awake () {
        if(AllFullLev()) artifactBtn.interactable = false;
        artifactName = new string[10] {"에메랄드 목걸이", "골드 링", "가시덤불 팔찌" , "오우거 건틀릿", "타이탄 방패", "강철 부츠", "루비 펜던트", "사파이어 링", "헤이스트 링", "분신의 증표"};
        artifactInfo = new string[10] {"모든 표창 공격력 증가 ", "획득 골드 증가 ", "치명타 데미지 증가", "치명타 확률 증가", "몬스터 HP 감소", "표창 속도 증가", "자동 공격 쿨타임 감소", "미니게임 쿨타임 감소", "급속 성장 확률 증가", "공격시 분신 표창 생성"};
        for(int i = 0; i < artifactSprite.Length; i++) {
            if(ObscuredPrefs.GetInt("Artifact" + i, 1000) != 1000) {
                artifactUi[i].SetActive(true);
                // The stored value is the artifact type and picks the sprite; the loop index is
                // the slot.
                artifactImage[i].sprite = artifactSprite[ObscuredPrefs.GetInt("Artifact" + i, 1000)];
                ArtifactText(ObscuredPrefs.GetInt("Artifact" + i, 1000), i);
                artifactLevelText[i].text = "LV. " + (ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1);
            }
        }
        ArtifactBuyPanel();
    }

    /// <summary>
    /// Shows the minigame cooldown, reduced by the saved ArtifactMiniGameTime percentage. It then
    /// reapplies every slot's bonuses through TestArtifact so the derived bonus keys match the
    /// saved levels.
    /// </summary>
    void Start () {
        int getTime = ObscuredPrefs.GetInt("ArtifactMiniGameTime", 0);
        // The base cooldown of 600 seconds is cut by getTime percent. For example, getTime 10
        // gives 600 - 60 = 540, shown as 09:00. Integer division truncates, so getTime 3 gives 600
        // - 18 = 582, shown as 09:42.
        int realTime = 600 - ((600 * getTime) / 100);
        float min = Mathf.FloorToInt(realTime / 60);
        float sec = realTime % 60;
        miniGameText.text = LanguageManager.Instance.GetTextValue("PLAY MINIGAME?");
        miniGameCollTimeText.text = LanguageManager.Instance.GetTextValue("COOLTIME") + " " + string.Format("{0:00}:{1:00}", min, sec);
        TestArtifact();
    }

    /// <summary>
    /// Re-reads strings through LanguageManager. It swaps the names used by ArtifactDogamOn for
    /// localized ones, then refreshes the titles, every owned slot's text and level, the APPLYING
    /// labels and the minigame prompt. The cooldown time label is left as it was.
    /// </summary>
    public void Test () {
        artifactName = new string[10] {LanguageManager.Instance.GetTextValue("EMERALD NECKLACE"), LanguageManager.Instance.GetTextValue("GOLDEN RING"), LanguageManager.Instance.GetTextValue("THORN BRACELET"), LanguageManager.Instance.GetTextValue("OGRE'S GAUNTLET"), LanguageManager.Instance.GetTextValue("TITAN SHIELD"), LanguageManager.Instance.GetTextValue("IRON BOOTS"), LanguageManager.Instance.GetTextValue("RUBY PENDANT"), LanguageManager.Instance.GetTextValue("SAPPHIRE RING"), LanguageManager.Instance.GetTextValue("HASTE RING"), LanguageManager.Instance.GetTextValue("SHADOW MARK")};
        artifactsBuyingText.text = LanguageManager.Instance.GetTextValue("Buying");
        artifactsText.text = "<size=40>" + LanguageManager.Instance.GetTextValue("ARTIFACTS") + "</size>\n" + LanguageManager.Instance.GetTextValue("THERE ARE HIDDEN POWERS IN THE ARTIFACTS");
        for(int i = 0; i < artifactSprite.Length; i++) {
            if(ObscuredPrefs.GetInt("Artifact" + i, 1000) != 1000) {
                artifactUi[i].SetActive(true);
                artifactImage[i].sprite = artifactSprite[ObscuredPrefs.GetInt("Artifact" + i, 1000)];
                ArtifactText(ObscuredPrefs.GetInt("Artifact" + i, 1000), i);
                artifactLevelText[i].text = "LV. " + (ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1);
            }
        }
        for(int j = 0; j < applyingText.Length; j++) {
            applyingText[j].text = LanguageManager.Instance.GetTextValue("APPLYING");
        }
        miniGameText.text = LanguageManager.Instance.GetTextValue("PLAY MINIGAME?");
    }

    public void ArtifactDogamOff () {
        artifactUiDogam.SetActive(false);
    }

    /// <summary>
    /// Shows the reveal popup with a success particle effect. The argument is an artifact type,
    /// used to index artifactName and artifactSprite, not a slot.
    /// </summary>
    public void ArtifactDogamOn (int i) {
        pf.SuccessParticleOn();
        artifactUiDogam.SetActive(true);
        artifactUiText[0].text = artifactName[i];
        artifactUiText[1].text = artifactName[i];
        artifactUiImage.sprite = artifactSprite[i];
    }

    /// <summary>
    /// Grows the panel by 200 per owned slot beyond six. Ten owned gives 1550 + 800 = 2350 and six
    /// gives 1550. Fewer than six shrinks it, so none owned gives 350.
    /// </summary>
    public void ArtifactBuyPanel () {
        int check = 0;
        for(int i = 0; i < artifactSprite.Length; i++) {
            if(ObscuredPrefs.GetInt("Artifact" + i, 1000) != 1000) {
                check++;
            }
        }
        artifactBuyPanelTr.sizeDelta = new Vector2(1064, 1550 + (200 * (check - 6)));
    }

    /// <summary>
    /// Checks for and deducts 200 rubies before drawing; without enough rubies it only shows a red
    /// popup.
    /// </summary>
    public void ArtifactBuy () {
        if(ObscuredPrefs.GetInt("RUBY", 0) >= 200) {
            pf.CountSub("RUBY", 200);
            pf.RubyTextUpdate();
            bool isDrawing = true;
            // With ints, Random.Range excludes the upper bound, so rand is a type from 0 to
            // artifactSprite.Length - 1. This first draw is overwritten inside the loop before it
            // is used.
            int rand = UnityEngine.Random.Range(0, artifactSprite.Length);
            sm.LevelUpSound();
            // Redraws until one attempt either levels up an owned slot or fills an empty one. This
            // loop has no other exit, so it relies on the button being disabled once AllFullLev
            // holds.
            while(isDrawing) {
                rand = UnityEngine.Random.Range(0, artifactSprite.Length);
                // Slots are scanned from 0 and filled in order. A drawn type that is already owned
                // is therefore found before any empty slot is reached, and this method never puts
                // one type in two slots.
                for(int i = 0; i < artifactSprite.Length; i++) {
                    if(ObscuredPrefs.GetInt("Artifact" + i, 1000) == rand) {
                        // A level value of 24 is LV. 25, the cap. Breaking here leaves isDrawing
                        // true, so the while loop draws again.
                        if(ObscuredPrefs.GetInt("ArtifactD" + i) >= 24) {
                            break;
                        } else {
                            ObscuredPrefs.SetInt("ArtifactD" + i, ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1);
                            ObscuredPrefs.Save();
                            // Runs after the incremented level is saved, so both the type bonus
                            // and the shared damage total include the new level.
                            ArtifactPrefs(ObscuredPrefs.GetInt("Artifact" + i, 1000), ObscuredPrefs.GetInt("ArtifactD" + i, 0));
                            ArtifactPanel();
                            ArtifactDogamOn(rand);
                            // Only a level-up can bring the last slot to the cap, so the check
                            // sits in this branch. A newly filled slot starts at level value 0.
                            if(AllFullLev()) artifactBtn.interactable = false;
                            isDrawing = false;
                            break;
                        }
                    } else if(ObscuredPrefs.GetInt("Artifact" + i, 1000) == 1000) {
                        // Puts the drawn type in the first empty slot. Its ArtifactD is read with
                        // default 0, giving LV. 1.
                        ObscuredPrefs.SetInt("Artifact" + i, rand);
                        ObscuredPrefs.Save();
                        ArtifactPrefs(ObscuredPrefs.GetInt("Artifact" + i, 1000), ObscuredPrefs.GetInt("ArtifactD" + i, 0));
                        ArtifactPanel();
                        ArtifactDogamOn(rand);
                        isDrawing = false;
                        break;
                    }
                }
            }
        } else {
            pf.PopupBarCreate(Color.red, LanguageManager.Instance.GetTextValue("NOT ENOUGH RUBY"));
        }
    }

    /// <summary>
    /// Reapplies the bonus for every slot. Empty slots pass type 1000, which matches no bonus
    /// branch but still rewrites ArtifactPublicDamage and saves.
    /// </summary>
    public void TestArtifact () {
        for(int i = 0; i < artifactSprite.Length; i++) {
            ArtifactPrefs(ObscuredPrefs.GetInt("Artifact" + i, 1000), ObscuredPrefs.GetInt("ArtifactD" + i, 0));
        }
    }

    /// <summary>
    /// Counts slots whose stored level value is at least 24 and returns true only when that count
    /// equals artifactSprite.Length.
    /// </summary>
    bool AllFullLev () {
        int allLev = 0;
        for(int i = 0; i < artifactSprite.Length; i++) {
            if(ObscuredPrefs.GetInt("ArtifactD" + i) >= 24) {
                allLev++;
            }
        }
        if(allLev == artifactSprite.Length) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Activates and fills the first owned slot whose UI is still hidden, then stops; slots before
    /// it only get their text and level refreshed. ArtifactBuy adds at most one slot per purchase,
    /// so one activation per call covers it. The method ends by resizing the buy panel.
    /// </summary>
    public void ArtifactPanel () {
        for(int i = 0; i < artifactSprite.Length; i++) {
            if(ObscuredPrefs.GetInt("Artifact" + i, 1000) != 1000) {
                if(artifactUi[i].activeSelf == false) {
                    artifactUi[i].SetActive(true);
                    artifactImage[i].sprite = artifactSprite[ObscuredPrefs.GetInt("Artifact" + i, 1000)];
                    ArtifactText(ObscuredPrefs.GetInt("Artifact" + i, 1000), i);
                    artifactLevelText[i].text = "LV. " + (ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1);
                    break;
                } else {
                    ArtifactText(ObscuredPrefs.GetInt("Artifact" + i, 1000), i);
                    artifactLevelText[i].text = "LV. " + (ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1);
                }
            }
        }
        ArtifactBuyPanel();
    }

    /// <summary>
    /// Builds slot i's description for type s from that slot's level value D. Every type shows +5%
    /// shuriken damage per level, plus a type-specific line using the same per-level multiplier
    /// that ArtifactPrefs stores. For example, D = 4 (LV. 5) on type 1 shows +25% damage and +50%
    /// gold. Types outside 0 to 9 leave the text unchanged.
    /// </summary>
    public void ArtifactText (int s, int i) {
        if(s == 0) {
            artifactText[i].text = "<size=40>" + LanguageManager.Instance.GetTextValue("EMERALD NECKLACE") + "</size>" + "\n" + "+" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 5) + "% " + LanguageManager.Instance.GetTextValue("INCREASE EVERY SHURIKEN'S DAMAGE BY") + "\n" + " +" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 5) + "% " + LanguageManager.Instance.GetTextValue("INCREASE EVERY SHURIKEN'S DAMAGE BY");
        } else if(s == 1) {
            artifactText[i].text = "<size=40>" + LanguageManager.Instance.GetTextValue("GOLDEN RING") + "</size>" + "\n" + "+" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 5) + "% " + LanguageManager.Instance.GetTextValue("INCREASE EVERY SHURIKEN'S DAMAGE BY") + "\n" + " +" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 10) + "% " + LanguageManager.Instance.GetTextValue("GET MORE GOLD");
        } else if(s == 2) {
            artifactText[i].text = "<size=40>" + LanguageManager.Instance.GetTextValue("THORN BRACELET") + "</size>" + "\n" + "+" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 5) + "% " + LanguageManager.Instance.GetTextValue("INCREASE EVERY SHURIKEN'S DAMAGE BY") + "\n" + "+" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 10) + "% " + LanguageManager.Instance.GetTextValue("INCREASE CRITICAL DAMAGE");
        } else if(s == 3) {
            artifactText[i].text = "<size=40>" + LanguageManager.Instance.GetTextValue("OGRE'S GAUNTLET") + "</size>" + "\n" + "+" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 5) + "% " + LanguageManager.Instance.GetTextValue("INCREASE EVERY SHURIKEN'S DAMAGE BY") + "\n" + "+" + (ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) + "% " + LanguageManager.Instance.GetTextValue("INCREASE CRITICAL CHANCE");
        } else if(s == 4) {
            artifactText[i].text = "<size=40>" + LanguageManager.Instance.GetTextValue("TITAN SHIELD") + "</size>" + "\n" + "+" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 5) + "% " + LanguageManager.Instance.GetTextValue("INCREASE EVERY SHURIKEN'S DAMAGE BY") + "\n" + "-" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 2) + "% " + LanguageManager.Instance.GetTextValue("DECREASE MONSTERS' HP");
        } else if(s == 5) {
            artifactText[i].text = "<size=40>" + LanguageManager.Instance.GetTextValue("IRON BOOTS") + "</size>" + "\n" + "+" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 5) + "% " + LanguageManager.Instance.GetTextValue("INCREASE EVERY SHURIKEN'S DAMAGE BY") + "\n" + "+" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 2) + "% " + LanguageManager.Instance.GetTextValue("INCREASE SHURIKEN SPEED");
        } else if(s == 6) {
            artifactText[i].text = "<size=40>" + LanguageManager.Instance.GetTextValue("RUBY PENDANT") + "</size>" + "\n" + "+" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 5) + "% " + LanguageManager.Instance.GetTextValue("INCREASE EVERY SHURIKEN'S DAMAGE BY") + "\n" + "-" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 3) + "% " + LanguageManager.Instance.GetTextValue("DECREASE COOLTIME OF AUTO-DAMAGE");
        } else if(s == 7) {
            artifactText[i].text = "<size=40>" + LanguageManager.Instance.GetTextValue("SAPPHIRE RING") + "</size>" + "\n" + "+" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 5) + "% " + LanguageManager.Instance.GetTextValue("INCREASE EVERY SHURIKEN'S DAMAGE BY") + "\n" + "-" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 2) + "% " + LanguageManager.Instance.GetTextValue("DECREASE COOLTIME OF MINIGAME");
        } else if(s == 8) {
            artifactText[i].text = "<size=40>" + LanguageManager.Instance.GetTextValue("HASTE RING") + "</size>" + "\n" + "+" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 5) + "% " + LanguageManager.Instance.GetTextValue("INCREASE EVERY SHURIKEN'S DAMAGE BY") + "\n" + "+" + (ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) + "% " + LanguageManager.Instance.GetTextValue("INCREASE CHANCES OF RAPID UPGRADE");
        } else if(s == 9) {
            artifactText[i].text = "<size=40>" + LanguageManager.Instance.GetTextValue("SHADOW MARK") + "</size>" + "\n" + "+" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 5) + "% " + LanguageManager.Instance.GetTextValue("INCREASE EVERY SHURIKEN'S DAMAGE BY") + "\n" + "+" + ((ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1) * 2) + "% " + LanguageManager.Instance.GetTextValue("CREATES SHADOW SHURIKENS"); 
        }
    }

    /// <summary>
    /// Writes the bonus key for type s at level value lv. It then recomputes ArtifactPublicDamage
    /// as 5 per level, summed over all owned slots, saves, and calls im.DamageTextUpdate. For
    /// example, two slots at LV. 3 and LV. 1 give allLev 4 and a shared value of 20.
    /// </summary>
    public void ArtifactPrefs(int s, int lv) {
        int allLev = 0;
        for(int i = 0; i < artifactSprite.Length; i++) {
            // Adds the shown level, level value plus one, so a newly bought slot counts as 1.
            if(ObscuredPrefs.GetInt("Artifact" + i, 1000) != 1000) {
                allLev += ObscuredPrefs.GetInt("ArtifactD" + i, 0) + 1;
            }
        }
        if(s == 0) {
            ObscuredPrefs.SetInt("ArtifactDamage", ((lv + 1) * 5));
        } else if(s == 1) {
            ObscuredPrefs.SetInt("ArtifactCoin", ((lv + 1) * 10));
        } else if(s == 2) {
            ObscuredPrefs.SetInt("ArtifactCriticalDamage", ((lv + 1) * 10));
        } else if(s == 3) {
            ObscuredPrefs.SetInt("ArtifactCriticalPersent", (lv + 1));
        } else if(s == 4) {
            ObscuredPrefs.SetInt("ArtifactMonsterHp", ((lv + 1) * 2));
        } else if(s == 5) {
            ObscuredPrefs.SetInt("ArtifactShurikenSpeed", ((lv + 1) * 2));
        } else if(s == 6) {
            ObscuredPrefs.SetInt("ArtifactAutoAttackTime", ((lv + 1) * 3));
        } else if(s == 7) {
            // Only type 7 also refreshes the minigame cooldown label, using the same 600-second
            // formula as Start. At lv 4 the reduction is 10%, giving 09:00.
            ObscuredPrefs.SetInt("ArtifactMiniGameTime", ((lv + 1) * 2));
            int getTime = ObscuredPrefs.GetInt("ArtifactMiniGameTime", 0);
            int realTime = 600 - ((600 * getTime) / 100);
            float min = Mathf.FloorToInt(realTime / 60);
            float sec = realTime % 60;
            miniGameText.text = LanguageManager.Instance.GetTextValue("PLAY MINIGAME?");
            miniGameCollTimeText.text = LanguageManager.Instance.GetTextValue("COOLTIME") + " " + string.Format("{0:00}:{1:00}", min, sec);
        } else if(s == 8) {
            ObscuredPrefs.SetInt("ArtifactFastGrow", (lv + 1));
        } else if(s == 9) {
            ObscuredPrefs.SetInt("ArtifactShadow", (lv + 1) * 2);
        }
        // Written on every call whatever s is, so any single call keeps the shared damage value in
        // step with all slots.
        ObscuredPrefs.SetInt("ArtifactPublicDamage", allLev * 5);
        ObscuredPrefs.Save();
        im.DamageTextUpdate();
    }
}
