/*
 * Tests the chapter unlock buttons on level select. The second chapter's button opens the price
 * page, and its Pay, Restore and Leave buttons are then checked; the first chapter's button must
 * not open the page.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UnlockPageTests : GameTest
{
    private static Button Unlock(Home home, int chapter)
    {
        Transform content = HomeScene.Find(View<LevelSelectUI>(home), "Content").transform;
        // The Unlock button is looked up under the content's child at the index chapter, so 0
        // means the first child.
        return HomeScene.Find(content.GetChild(chapter), "Unlock").GetComponent<Button>();
    }

    [Fact]
    public void PurchaseOpensThePageAndTheUnpaidAnswerClosesTheWaitingScreen()
    {
        Home home = OpenLevelSelect();
        PriceDisplayPage page = View<PriceDisplayPage>(home);
        GameObject waiting = HomeScene.Find(page, "Waiting");
        bool waitingAtAnswer = false;
        // Added before the page opens, so it hears the answer before the page does.
        AppStoreManager.Instance.OnPayPullUpWaitingScreen += open => waitingAtAnswer = waiting.activeSelf;
        Click(Unlock(home, 1));
        Assert.True(Shown(page));

        Click(page, "Pay");
        // The handler saw the waiting screen open when the answer arrived, and the page closes it
        // once it handles that answer.
        Assert.True(waitingAtAnswer);
        Assert.False(waiting.activeSelf);
        Assert.False(AppStoreManager.Instance.IsPurchaseSucceed);

        Click(page, "Restore");
        Assert.Contains("OnTransactionsRestored:True", EngineHost.Log);
        Assert.False(AppStoreManager.Instance.IsPurchaseSucceed);
        Click(page, "Leave");
        Assert.False(Shown(page));
    }

    [Fact]
    public void TheFirstChapterHasNoPurchase()
    {
        Home home = OpenLevelSelect();
        Click(Unlock(home, 0));
        Assert.False(Shown(View<PriceDisplayPage>(home)));
    }
}
