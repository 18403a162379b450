/*
 * Builds the level-select row when the menu scene starts, then keeps checking billing support.
 * Start reads progress from the ConstantObj object and clones the template level item once per
 * level while moving a position cursor along x. At every seventh index it inserts a star blocker
 * or an area spawn point. It moves the player's x to the spawn point for the current level or for
 * a pending next-level request, then asks ConstantObj to check its hash. The built items are kept
 * in level order for GetLoadLevelItem, and Update repeats the InAppPurchases check on a timer.
 */
using System.Collections;
using UnityEngine;

public class MenuController : MonoBehaviour
{
    private const float m_testBillingSupportTimerMax = 15f;
    /// <summary>
    /// Extra x gap added before every 21st index, on top of the normal step.
    /// </summary>
    private const float m_areaSpacer = 150f;
    /// <summary>
    /// X step between neighbouring level items; also the gap left after a blocker or area spawn
    /// point.
    /// </summary>
    private const float m_levelSpacer = 10f;
    private GameObject m_constantObj;
    private GameObject m_inAppPurchases;
    public GameObject m_levelBlocker;
    /// <summary>
    /// Filled by Start in level order, so index n holds the item for level n + 1.
    /// </summary>
    private ArrayList m_loadLevelItems = new ArrayList();
    public GameObject m_loadLevelItem;
    private GameObject m_player;
    /// <summary>
    /// Starts at 14 so the first billing check runs about one second after the scene loads instead
    /// of fifteen.
    /// </summary>
    private float m_testBillingSupportTimer = 14f;
    public GameObject m_bouncerLevel;
    public GameObject m_spawnPoint;

    public GameObject GetLoadLevelItem(int a_index)
    {
        // Indexes past the end return null; a negative index is not guarded and makes ArrayList
        // throw.
        if (a_index < this.m_loadLevelItems.Count)
        {
            return this.m_loadLevelItems[a_index] as GameObject;
        }
        return null;
    }

    private void Start()
    {
        this.m_constantObj = GameObject.FindWithTag("ConstantObj");
        this.m_player = GameObject.FindWithTag("PlayerScript");
        this.m_inAppPurchases = GameObject.FindWithTag("InAppPurchases");

        GameObject areaSpawnPoint = null;
        // Layout needs all four references; without them no items are built, but CheckHash below
        // still runs if ConstantObj was found.
        if (((this.m_constantObj && this.m_loadLevelItem) && this.m_bouncerLevel) && this.m_player)
        {
            GameObject targetSpawnPoint = null;
            GameObject previousItem = null;
            int gotoNextLevel = this.m_constantObj.GetComponent<ConstantObj>().GetGotoNextLevel();
            int currentLevel = this.m_constantObj.GetComponent<ConstantObj>().GetCurrentLevel();
            // Running cursor: it starts at the template item's position and only ever moves along
            // x.
            Vector3 position = this.m_loadLevelItem.transform.position;
            GameObject levelBlocker = null;
            for (int i = 0; i < this.m_constantObj.GetComponent<ConstantObj>().m_numOfLevels; i++)
            {
                bool canPlaceBlocker = true;
                // Indexes 21, 42, ... open a new area: the 150 gap is added and no blocker may go
                // here, so only a purchased-area spawn point can appear at such an index.
                if ((i % 21) == 0 && i > 1)
                {
                    position.x += m_areaSpacer;
                    canPlaceBlocker = false;
                }
                // Every seventh index after zero (7, 14, 21, ...) is a gate before level i + 1.
                // With the template at x = 0, levels 1 to 7 sit at 0 to 60, the gate for level 8
                // at 70, and level 8 itself at 80.
                if (((i % 7) == 0) && (i > 1))
                {
                    if (this.m_constantObj.GetComponent<ConstantObj>().IsBlockerNeeded(i + 1) && canPlaceBlocker)
                    {
                        // The blocker floats 13 units above the cursor and shows the star text
                        // ConstantObj gives for the next level.
                        levelBlocker = Instantiate(this.m_levelBlocker, new Vector3(position.x, position.y + 13f, position.z), this.m_levelBlocker.transform.rotation) as GameObject;
                        if (levelBlocker != null)
                        {
                            string levelStarsForBlocker = this.m_constantObj.GetComponent<ConstantObj>().GetLevelStarsForBlocker(i + 1);
                            levelBlocker.GetComponent<LevelBlocker>().SetText(levelStarsForBlocker);
                        }
                    }
                    else if (this.m_constantObj.GetComponent<ConstantObj>().GetHasPurchasedArea(i + 1))
                    {
                        areaSpawnPoint = Instantiate(this.m_spawnPoint, position, this.m_spawnPoint.transform.rotation) as GameObject;
                    }
                    position.x += m_levelSpacer;
                }
                else if (((i + 1) >= this.m_constantObj.GetComponent<ConstantObj>().m_numOfLevels) && this.m_constantObj.GetComponent<ConstantObj>().AtLastLevel())
                {
                    if (this.m_constantObj.GetComponent<ConstantObj>().GetHasPurchasedArea(i + 1))
                    {
                        areaSpawnPoint = Instantiate(this.m_spawnPoint, new Vector3(position.x + m_levelSpacer, position.y, position.z), this.m_spawnPoint.transform.rotation) as GameObject;
                    }
                }
                // areaSpawnPoint is never cleared, so the most recently created spawn point is
                // used; the player snaps to its x when the loop reaches the current level or the
                // index just below it.
                if (areaSpawnPoint != null)
                {
                    if (((i + 1) == currentLevel) || (i == currentLevel))
                    {
                        Vector3 playerPos = this.m_player.transform.position;
                        playerPos.x = areaSpawnPoint.transform.position.x;
                        this.m_player.transform.position = playerPos;
                    }
                }
                GameObject item = Instantiate(this.m_loadLevelItem, position, this.m_loadLevelItem.transform.rotation) as GameObject;
                if (item != null)
                {
                    // Target for a pending next-level request: once any blocker has been created
                    // earlier in the loop, the previous item's spawn point is used instead of this
                    // item's.
                    if (gotoNextLevel == (i + 1))
                    {
                        if (levelBlocker != null)
                        {
                            if (previousItem != null)
                            {
                                targetSpawnPoint = previousItem.GetComponent<LoadLevelItem>().m_spawnPoint;
                            }
                        }
                        else
                        {
                            targetSpawnPoint = item.GetComponent<LoadLevelItem>().m_spawnPoint;
                        }
                    }
                    item.GetComponent<LoadLevelItem>().SetLevel(i + 1);
                    item.GetComponent<LoadLevelItem>().m_labelLevel.GetComponent<SpriteText>().Text = "Level " + (i + 1);
                    position.x += m_levelSpacer;
                    // Even indexes, which are levels 1, 3, 5 and so on, are raised by 5, which
                    // staggers the row.
                    if ((i % 2) == 0)
                    {
                        item.GetComponent<LoadLevelItem>().SetRaiseBy(5f);
                    }
                    previousItem = item;
                    this.m_loadLevelItems.Add(item);
                }
            }
            // Runs after the loop, so this placement overrides any area spawn point move; the
            // request is then reset to 0, which no level number can match because levels start at
            // 1.
            if (targetSpawnPoint != null)
            {
                Vector3 playerPos = this.m_player.transform.position;
                playerPos.x = targetSpawnPoint.transform.position.x;
                this.m_player.transform.position = playerPos;
                this.m_constantObj.GetComponent<ConstantObj>().SetGotoNextLevel(0);
            }
        }
        if (this.m_constantObj != null)
        {
            this.m_constantObj.GetComponent<ConstantObj>().CheckHash();
        }
    }

    private void Update()
    {
        if (this.m_inAppPurchases != null)
        {
            // Counts seconds; after passing 15 it asks for the billing check only when online,
            // then restarts, so checks repeat about every 15 seconds.
            this.m_testBillingSupportTimer += 1f * Time.deltaTime;
            if (this.m_testBillingSupportTimer > 15f)
            {
                if ((this.m_constantObj != null) && this.m_constantObj.GetComponent<ConstantObj>().IsConnectedToInternet())
                {
                    this.m_inAppPurchases.GetComponent<InAppPurchases>().CheckInAppPurchasesEnabled();
                }
                this.m_testBillingSupportTimer = 0f;
            }
        }
    }
}
