// MainScene as its scene file would build it: the main manager with the stars, the menus and
// the ads, with the values the scene file sets beyond blank objects.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneFile;

namespace Example
{
    public static partial class Scenes
    {
        static void MainScene()
        {
            Camera();
            // These four scripts share one object, and the lines below fetch them with
            // GetComponent. Fill gives any field of one of these types the first script of that
            // type in the scene.
            var main = Object("MainManager", "MainManager", typeof(Prefs), typeof(ItemManager), typeof(ShurikenCreate), typeof(MainShurikenMove));
            var mb = Add<MainButton>("MainButton");
            var qm = Add<QuestManager>("QuestManager");
            var am = Add<ArtifactManager>("ArtifactManager");
            var gift = Add<GiftManager>("GiftManager");
            Add<SoundManager>("SoundManager");
            var gm = Add<GoogleManager>("GoogleManager");
            var ads = Add<UnityAdsHelper>("UnityAdsHelper");
            Add<Localized>("Localized");
            Add<TutorialManager>("TutorialManager");
            var shop = Add<CompleteProject.Purchaser>("Purchaser");
            Add<AdMob>("Admob");
            var btm = Add<BossTimeManager>("BossTimeManager");
            var mtm = Add<MiniGameTimeManager>("MiniGameTimeManager");
            Add<AddRuby>("AddRuby");

            var pf = main.GetComponent<Prefs>();
            var im = main.GetComponent<ItemManager>();
            var msm = main.GetComponent<MainShurikenMove>();
            pf.shurikenPrefab = Stars(typeof(MainShurikenCtrl), typeof(Sorting));
            main.GetComponent<ShurikenCreate>().shuriken0 = pf.shurikenPrefab[0];
            // The bar is set before Fill, which skips fields that are not null. So it stays
            // switched off, but it is not in SceneFile.panels, and Show never marks it "(open)".
            pf.popupBar = Add<Image>("popupBar").gameObject;
            pf.popupBar.SetActive(false);
            // The chained assignments make Prefs and MainShurikenMove share one smoke prefab and
            // one fire smoke prefab.
            msm.smoke = pf.smoke = Prefab("smoke");
            msm.fireSmoke = pf.fireSmoke = Prefab("fireSmoke");
            pf.successParticle = Prefab("successParticle");
            pf.failParticle = Prefab("failParticle");
            // One ruby prefab is shared by three managers, and Fill leaves it alone because the
            // fields are already set.
            var ruby = Prefab("ruby");
            im.ruby = ruby;
            qm.ruby = ruby;
            gift.ruby = ruby;

            // Fill looks up a length by "Type.field" first, then by the bare field name. So
            // Prefs.dogams gets 48 elements and MainShurikenMove.dogams gets 28, and an array with
            // no entry gets 0. A name in both lists, like dogamImage, gives 28 images whose
            // objects are each switched off and recorded as panels.
            Fill(new Dictionary<string, int>
            {
                ["ShurikenLevelText"] = 28, ["ShurikenCoin"] = 28, ["ShurikenPersent"] = 28, ["levelText"] = 28, ["ShurikenButton"] = 28,
                ["dogamBackImage"] = 28, ["dogamImage"] = 28, ["dogamText"] = 28, ["Prefs.shurikenLevelUpUi"] = 28,
                ["dogamMonsterBackImage"] = 48, ["dogamMonsterImage"] = 48, ["dogamMonsterText"] = 48,
                ["Prefs.dogams"] = 48, ["MainShurikenMove.dogams"] = 28, ["dogamNameText"] = 2,
                ["itemBtn"] = 16, ["itemText"] = 16, ["itemPriceText"] = 16, ["itemBuyText"] = 16, ["itemLevelText"] = 16,
                ["margnetOnOffSp"] = 2, ["autoCreateOnOffSp"] = 2, ["fastGrowOnOffSp"] = 2, ["mimicOnOffSp"] = 2, ["bgmSr"] = 2, ["sfxSr"] = 2,
                ["artifactUiText"] = 2, ["BtnArr"] = 2, ["BtnArr2"] = 2, ["BtnText"] = 2, ["UnityAdsHelper.rubyText"] = 2,
                ["stageBtn"] = 47, ["stageLock"] = 47, ["bossBlackPanel"] = 6, ["bossRock"] = 6, ["bossButton"] = 6,
                ["bossBtn"] = 7, ["bossTimeText"] = 7, ["bossCheckText"] = 7, ["CheckImg"] = 7,
                ["QuestManager.rubyPos"] = 12, ["GiftManager.rubyPos"] = 10, ["giftBtn"] = 10, ["giftBtnOff"] = 10,
                ["artifactSprite"] = 10, ["ArtifactManager.artifactUi"] = 10, ["artifactImage"] = 10, ["artifactText"] = 10,
                ["artifactLevelText"] = 10, ["applyingText"] = 10, ["questText"] = 12, ["quest2Text"] = 12, ["inappText"] = 9,
            },
            "hackPopup", "popupBarUi", "oneDogam", "Prefs.margnet", "hugwang", "margnetUi", "autoCreateUi", "fastGrowUi", "mimicUi",
            "dogams", "dogamImage", "dogamMonsterImage", "Prefs.shurikenLevelUpUi", "ArtifactManager.artifactUi", "artifactUiDogam", "cloudNoticePopup",
            "MainButton.shurikenLevelUpUi", "itemUi", "warUi", "inAppUi", "shurikenDogamUi", "monsterDogamUi", "miniGameUi", "selectStageUi",
            "questUi", "MainButton.artifactUi", "reviewUi", "giftUi", "settingAndroid", "settingUi", "settingiOS", "exitUi", "exitUi2", "creditUi",
            "moreGameUi", "cloudUi", "rubyResultUi", "blackUi", "languageUi", "bossSelect");

            // What the scene file holds beyond blank objects: locked stage and boss buttons, back
            // images that take no touch until unlocked, the resting double-gold badge, the stage tab.
            foreach (var b in mb.stageBtn) b.interactable = false;
            // A disabled button counts as locked in Commands.Locked, just as a non-interactable
            // one does. So every boss button stays locked until a script enables it.
            foreach (var b in mb.bossButton) b.enabled = false;
            foreach (var i in pf.dogamBackImage.Concat(pf.dogamMonsterBackImage)) i.raycastTarget = false;
            // Show skips only groups at alpha 0, so the badge's contents are still listed at 0.5.
            ads.coinDoubleCanvas.alpha = 0.5f;
            // This must come after Fill, which creates both the scroll rect and the stage content.
            mb.battleScrollRect.content = mb.stageSelect;

            // The buttons that the scripts lock, on the menu canvas, with the calls of their OnClick:
            // boss n's entry (bossBtn[n], and bossButton[n - 1], opened by clearing boss n - 1), stage
            // (n + 1) * 10, the items in the order of their texts, each star's upgrade.
            for (int i = 0; i < 7; i++)
            {
                // For i = 0 the handler is "MainButton.BossSceneMove", for i = 1 it is
                // "BossSceneMove2", and for i = 6 it is "BossSceneMove7".
                string boss = "MainButton.BossSceneMove" + (i == 0 ? "" : (i + 1).ToString());
                Tie(boss, null, btm.bossBtn[i]);
                // Click refuses a handler if any of its ties is locked. BossSceneMove2 is tied to
                // bossBtn[1] and to bossButton[0], which was disabled above, so it is refused
                // until both take presses.
                if (i > 0) Tie(boss, null, mb.bossButton[i - 1]);
            }
            // Stage button i passes (i + 1) * 10, so button 0 passes 10 and button 46 passes 470.
            // The tie stores the number as text, and Click compares it with the command's
            // argument.
            for (int i = 0; i < mb.stageBtn.Length; i++) Tie("MainButton.BattleSceneMove", (i + 1) * 10, mb.stageBtn[i]);
            Tie("MainButton.MiniGameSceneMove", null, mtm.miniGameBtn);
            for (int i = 0; i < gift.giftBtn.Length; i++) Tie("GiftManager.GiftGet", i, gift.giftBtn[i]);
            string[] items = { "ShurikenMaxCount", "ShurikenCreateTime", "CreateMaxCount", "MargnetBuy", "AutoCreateBuy", "RubyBoxBuy", "FastGrowBuy", "CriticalPersent",
                "CriticalDamage", "CoinPersent", "DamagePersent", "GoldDamagePersent", "GoldCoinPersent", "GoldCriticalPersent", "GoldCriticalDamage", "ShurikenMaxCountRuby" };
            // items[i] pairs with itemBtn[i], whose length Fill set to 16, so the two lists must
            // change together.
            for (int i = 0; i < items.Length; i++) Tie("ItemManager." + items[i], null, im.itemBtn[i]);
            Tie("ItemManager.AttackDouble", null, im.attackDoubleBtn);
            // The arguments run "ShurikenLV0" to "ShurikenLV27" over the 28 buttons.
            for (int i = 0; i < pf.ShurikenButton.Length; i++) Tie("Prefs.ShurikenLevelUp", "ShurikenLV" + i, pf.ShurikenButton[i]);
            Tie("ArtifactManager.ArtifactBuy", null, am.artifactBtn);
            // The names are built by pattern: "shuriken" with "Basic" gives the handler
            // QuestManager.ShurikenBasicButton and the public field shurikenBasicBtn. This makes
            // 12 ties.
            foreach (var quest in new[] { "shuriken", "monster", "throw", "time" })
                foreach (var level in new[] { "Basic", "Intermediate", "Advanced" })
                    Tie("QuestManager." + char.ToUpper(quest[0]) + quest.Substring(1) + level + "Button", null, (Button)typeof(QuestManager).GetField(quest + level + "Btn").GetValue(qm));
            Tie("GoogleManager.Load", null, gm.cloudLoadBtn);
            for (int i = 0; i < ads.BtnArr.Length; i++) Tie("UnityAdsHelper.AdsBtn", i, ads.BtnArr[i]);
            Tie("Purchaser.NoAdsBuy", null, shop.noAdsBtn);
            Tie("Purchaser.RubyPackageBuy", null, shop.rubyPackageBtn);
            Tie("Purchaser.RubyPackage3000Buy", null, shop.rubyPackage3000Btn);
            // This runs after every Tie. Locked reads the button's nearest Canvas, and a Canvas
            // that Fill made carries a GraphicRaycaster, so switching that raycaster off locks
            // every tied button at once.
            foreach (var t in ties) t.button.transform.SetParent(mb.canvas.transform, false);
        }
    }
}
