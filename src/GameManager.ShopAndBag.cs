/*
 * Runs the shop, the smith and the player's bags and vital stats on the single GameManager, mostly
 * as coroutines that drive shared dialog state. Each public entry point either checks SHOPACTIVE,
 * SMITHACTIVE or QUITPROMPT or sets it, so a second press cannot start an overlapping coroutine. A
 * prompt is shown with setQuestion, and the coroutine polls ANSWER until it leaves -1, with 0
 * taken as yes. It then shows a reply with setandtype and polls textDisplay until the text is done
 * before clearing its flag. Purchases, sales and forging change the player's bags through addItem,
 * removeItem, smithRemoval and related calls, which all index ALL_ITEMS or ALL_WEAPONS by ID.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class GameManager : MonoBehaviour
{
    /// <summary>
    /// Combines the two chosen smith items (smithSelect and smithSelect2) into a result ID, asks
    /// the player to confirm, and then grants a new item or upgrades an existing one. It holds
    /// SMITHACTIVE for its whole run, and every path that gets past the guard clears the flag
    /// before it ends.
    /// </summary>
    private IEnumerator ForgeWeapons()
    {
        // A forge already in progress ends this call at once, so repeated input cannot start a
        // second confirmation.
        if (SMITHACTIVE == true)
        {
            yield break;
        }
        else
        {
            battleEngine.Instance.textureMNG.SelectX = 4;
            SMITHACTIVE = true;
            // result keeps -1 only when no recipe matches, and then forgeable is false, so
            // ALL_ITEMS[result] is never read with -1.
            int result = -1;
            bool forgeable = true;
            // A two-level lookup keyed first by smithSelect and then by smithSelect2. Order
            // matters for some pairs: (5,6) and (6,5) both give 34, but (9,10) gives 27 while
            // (10,9) gives 17, and (13,9) gives 31 while (9,13) is not forgeable. Any pair that is
            // not listed sets forgeable to false.
            switch(smithSelect)
            {
                case 2:
                    // With 2 in the first slot, the second item is the one upgraded: result takes
                    // smithSelect2's ID and the level comes from itemTwoLevel.
                    switch(smithSelect2)
                    {
                        case 2:
                        case 5:
                        case 6:
                        case 7:
                        case 8:
                        case 9:
                            forgeable = false;
                            break;

                        case 10:
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                        case 24:
                        case 25:
                        case 26:
                        case 27:
                        case 28:
                        case 29:
                        case 30:
                        case 31:
                        case 32:
                        case 33:
                        case 34:
                            // Upgrade path: smithMeteor switches the outcome from smithReward to
                            // smithUpgrade, and the item keeps its own ID as result.
                            smithMeteor = true;
                            result = smithSelect2;
                            smithLevel = itemTwoLevel;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                // Plain recipes set only result. smithMeteor and smithLevel are left as they are,
                // so the level check further down sees whatever smithLevel already held.
                case 5:
                    switch(smithSelect2)
                    {
                        case 5:
                            result = 10;
                            break;

                        case 6:
                            result = 34;
                            break;

                        case 7:
                            result = 11;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                case 6:
                    switch(smithSelect2)
                    {
                        case 5:
                            result = 34;
                            break;

                        case 6:
                            result = 9;
                            break;

                        case 7:
                            result = 12;
                            break;

                        case 8:
                            result = 32;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                case 7:
                    switch(smithSelect2)
                    {
                        case 5:
                            result = 11;
                            break;

                        case 6:
                            result = 12;
                            break;

                        case 8:
                            result = 13;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                case 8:
                    switch(smithSelect2)
                    {
                        case 6:
                            result = 32;
                            break;

                        case 7:
                            result = 13;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                // Example: smithSelect 9 with smithSelect2 34 gives result 24, the same as 34 with
                // 9 under case 34.
                case 9:
                    switch(smithSelect2)
                    {
                        case 10:
                            result = 27;
                            break;

                        case 34:
                            result = 24;
                            break;

                        case 11:
                            result = 26;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                // The mirror of the case-2 branch: with 2 in the second slot, the first item (10
                // here) is upgraded and its level is read from itemOneLevel.
                case 10:
                    switch(smithSelect2)
                    {
                        case 2:
                            smithMeteor = true;
                            result = 10;
                            smithLevel = itemOneLevel;
                            break;

                        case 10:
                            result = 15;
                            break;

                        case 34:
                            result = 16;
                            break;

                        case 9:
                            result = 17;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                case 11:
                    switch(smithSelect2)
                    {
                        case 2:
                            smithMeteor = true;
                            result = 11;
                            smithLevel = itemOneLevel;
                            break;

                        case 11:
                            result = 25;
                            break;

                        case 9:
                            result = 26;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                case 12:
                    switch(smithSelect2)
                    {
                        case 2:
                            smithMeteor = true;
                            result = 12;
                            smithLevel = itemOneLevel;
                            break;

                        case 12:
                            result = 28;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                case 13:
                    switch(smithSelect2)
                    {
                        case 2:
                            smithMeteor = true;
                            result = 13;
                            smithLevel = itemOneLevel;
                            break;

                        case 9:
                            result = 31;
                            break;

                        case 13:
                            result = 30;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                case 14:
                    switch(smithSelect2)
                    {
                        case 2:
                            smithMeteor = true;
                            result = 14;
                            smithLevel = itemOneLevel;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                // These IDs cannot be combined with each other. The only valid partner is 2, which
                // upgrades the first item and keeps its ID as result.
                case 15:
                case 16:
                case 17:
                case 18:
                case 24:
                case 25:
                case 26:
                case 27:
                case 28:
                case 29:
                case 30:
                case 31:
                case 33:
                    switch(smithSelect2)
                    {
                        case 2:
                            smithMeteor = true;
                            result = smithSelect;
                            smithLevel = itemOneLevel;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                // 32 and 34 accept 2 for an upgrade like the group above, and they also have their
                // own combination recipes.
                case 32:
                    switch(smithSelect2)
                    {
                        case 2:
                            smithMeteor = true;
                            result = smithSelect;
                            smithLevel = itemOneLevel;
                            break;

                        case 32:
                            result = 29;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                case 34:
                    switch(smithSelect2)
                    {
                        case 2:
                            smithMeteor = true;
                            result = smithSelect;
                            smithLevel = itemOneLevel;
                            break;

                        case 10:
                            result = 16;
                            break;

                        case 34:
                            result = 18;
                            break;

                        case 9:
                            result = 24;
                            break;

                        default:
                            forgeable = false;
                            break;

                    }
                    break;

                default:
                    forgeable = false;
                    break;
            }

            // Level 5 is refused even when the pair is valid. Both refusals skip the prompt and
            // fall through to the text after this block.
            if (forgeable == true && smithLevel != 5)
            {
                setQuestion(TEXTDB.getText(319));
                StartCoroutine(shopAnimToggle());
                yield return new WaitForSeconds(1.0f);
                // ANSWER stays -1 until the yes/no prompt is answered. The one-second wait before
                // polling lets the prompt and shopAnimToggle run first.
                while (ANSWER == -1)
                {
                    yield return null;
                }
                if (ANSWER == 0)
                {
                    // Both canCarry(3) and canCarry(2) must return true. Otherwise nothing is
                    // removed, and the forge ends with only a message.
                    if (canCarry(3) == false || canCarry(2) == false)
                    {
                        setandtype(TEXTDB.getText(322), false);
                        StartCoroutine(shopAnimToggle());
                        while (textDisplay == true)
                        {
                            yield return null;
                        }
                        smithReset();
                        SMITHACTIVE = false;
                        yield break;
                    }
                    else
                    {
                        // Both input items are removed before the reward or upgrade is applied.
                        // The capacity check above has already passed at this point.
                        smithRemoval(smithSelect);
                        smithRemoval(smithSelect2);
                        if (smithMeteor == false)
                        {
                            setandtype(TEXTDB.getText(323) + " " + ALL_ITEMS[result].getName() + ".", false);
                            smithReward(result);
                        }
                        else
                        {
                            // A level of 0 or 1 becomes 2, and higher levels go up by one. For
                            // example, itemOneLevel 3 gives 4. Level 5 never reaches here, so the
                            // highest result is 5.
                            if (smithLevel <= 1)
                            {
                                smithLevel = 2;
                            }
                            else
                            {
                                smithLevel += 1;
                            }
                            setandtype(TEXTDB.getText(49) + " " + ALL_ITEMS[result].getName() + " " + TEXTDB.getText(50) + " " + smithLevel + ".", false);
                            smithUpgrade(result, smithLevel);
                        }
                        // The smith selection is reset before the wait for the message, unlike the
                        // other paths, which reset after the text finishes.
                        smithReset();
                        while (textDisplay == true)
                        {
                            yield return null;
                        }
                        SMITHACTIVE = false;
                        yield break;
                    }
                }
                else
                {
                    setandtype(TEXTDB.getText(321), false);
                    StartCoroutine(shopAnimToggle());
                    while (textDisplay == true)
                    {
                        yield return null;
                    }
                    smithReset();
                    SMITHACTIVE = false;
                    yield break;
                }
            }
            // Reached only when the pair is not forgeable or the level is already 5.
            setandtype(TEXTDB.getText(324), false);
            StartCoroutine(shopAnimToggle());
            smithReset();
            while (textDisplay == true)
            {
                yield return null;
            }
            SMITHACTIVE = false;
        }
    }

    /// <summary>
    /// Fades to black, builds the background for the shop with this ID, fades back, greets the
    /// player and fills shopItem with that shop's stock. Player movement is held off until the
    /// stock is set.
    /// </summary>
    public IEnumerator openShop(int ID)
    {
        player.abletoMove = false;
        shopItem.Clear();
        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 1.0f));
        yield return new WaitForSeconds(1.0f);

        // ID 3 builds no background and shows no greeting. IDs 1 and 2 each have their own
        // background, and any other ID uses background 17 at a third position. Positions are
        // scaled by 16, so -41 × 16 = -656.
        if (ID != 3)
        {
            if (ID == 2 || ID == 1)
            {
                if (ID == 1)
                {
                    mapEngine.Instance.buildBG(17, new Vector3(392.0f, (-41.0f * 16), 0.0f), -1);
                }
                else
                {
                    mapEngine.Instance.buildBG(8, new Vector3(232.0f, (-25.0f * 16), 0.0f), -1);
                }
            }
            else
            {
                mapEngine.Instance.buildBG(17, new Vector3(4.5f * 16, (-4.0f * 16), 0.0f), -1);
            }
        }
        // SHOPACTIVE is raised during the half-second fade-in, which makes buyItem, sellItem and
        // exitShop return without effect until it is lowered again.
        SHOPACTIVE = true;
        gameState = GAMESTATE.SHOP;
        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 1.0f));
        yield return new WaitForSeconds(0.5f);
        SHOPACTIVE = false;

        if (ID != 3)
        {
            if (ID == 2)
            {
                setandtype(TEXTDB.getText(534) + " " + Instance.player.team[0].name + " " + TEXTDB.getText(536), false);
            }
            else if (ID == 1)
            {
                setandtype(TEXTDB.getText(535), false);
            }
            else
            {
                setandtype(TEXTDB.getText(537), false);
            }
            StartCoroutine(shopAnimToggle());
        }

        yield return new WaitForSeconds(1.0f);
        menuOption = 0;
        battleEngine.Instance.textureMNG.SelectX = 0;
        // Stock is rebuilt from empty each time, because shopItem is cleared at the start. ID 2
        // and the default list differ only in their third entry (2 versus 38).
        if (ID == 3)
        {
            shopItem.Add(ALL_ITEMS[48]);
            shopItem.Add(ALL_ITEMS[49]);
        }
        else if (ID == 2)
        {
            shopItem.Add(ALL_ITEMS[0]);
            shopItem.Add(ALL_ITEMS[1]);
            shopItem.Add(ALL_ITEMS[2]);
            shopItem.Add(ALL_ITEMS[4]);
            shopItem.Add(ALL_ITEMS[42]);
            shopItem.Add(ALL_ITEMS[45]);
        }
        else
        {
            shopItem.Add(ALL_ITEMS[0]);
            shopItem.Add(ALL_ITEMS[1]);
            shopItem.Add(ALL_ITEMS[38]);
            shopItem.Add(ALL_ITEMS[4]);
            shopItem.Add(ALL_ITEMS[42]);
            shopItem.Add(ALL_ITEMS[45]);
        }
        player.abletoMove = true;
    }

    /// <summary>
    /// Ignored while another shop coroutine holds SHOPACTIVE.
    /// </summary>
    public void buyItem(Item selected)
    {
        if (SHOPACTIVE == true)
        {
            return;
        }
        StartCoroutine(BuyItem(selected));
    }

    /// <summary>
    /// Asks whether to buy selected and, on yes, checks money and then bag space before it charges
    /// and adds the item. menuOption is saved on entry and restored on exit, so the shop menu
    /// returns to the same option on every path.
    /// </summary>
    private IEnumerator BuyItem(Item selected)
    {
        SHOPACTIVE = true;
        int savedMenuOption = menuOption;
        int price = selected.price;

        // Prices are tripled away from map 2. For example, a price of 20 becomes 60, and that
        // tripled value is used both in the prompt and for the charge.
        if (mapEngine.Instance.CURRENTMAP != 2)
        {
            price = price * 3;
        }

        //YES/NO
        if (mapEngine.Instance.CURRENTMAP == 2)
        {
            setQuestion(selected.getName() + " " + TEXTDB.getText(538) + " " + price + TEXTDB.getText(539));
        }
        else
        {
            setQuestion(TEXTDB.getText(540) + " " + selected.getName() + " " + TEXTDB.getText(541) + " " + price + TEXTDB.getText(542));
        }
        // The shop animation is toggled only when INNKEEPER is false.
        if (INNKEEPER == false)
        {
            StartCoroutine(shopAnimToggle());
        }
        yield return new WaitForSeconds(1.0f);
        while (ANSWER == -1)
        {
            yield return null;
        }

        //YES
        if (ANSWER == 0)
        {
            //ENOUGH MONEY CHECK
            if (player.money < price)
            {
                //NO MONEY TEXT
                if (mapEngine.Instance.CURRENTMAP == 2)
                {
                    setandtype(TEXTDB.getText(543), false);
                }
                else
                {
                    setandtype(TEXTDB.getText(544), false);
                }
                if (INNKEEPER == false)
                {
                    StartCoroutine(shopAnimToggle());
                }
                while (textDisplay == true)
                {
                    yield return null;
                }
            }
            //ENOUGH MONEY, CARRY CHECK
            else
            {
                //CARRY SPACE CHECK
                int bagKind;
                // ITEM-type purchases check bag kind 1, and every other item type checks bag kind
                // 2.
                if (selected.type == itemType.ITEM)
                {
                    bagKind = 1;
                }
                else
                {
                    bagKind = 2;
                }

                if (canCarry(bagKind) == false)
                {
                    if (mapEngine.Instance.CURRENTMAP == 2)
                    {
                        setandtype(TEXTDB.getText(322), false);
                    }
                    else
                    {
                        setandtype(TEXTDB.getText(547), false);
                    }
                    if (INNKEEPER == false)
                    {
                        StartCoroutine(shopAnimToggle());
                    }
                    while (textDisplay == true)
                    {
                        yield return null;
                    }
                }
                //SUCCESSFUL BUY
                else
                {
                    // Money is taken before addItem, and addItem places the item by looking it up
                    // again in ALL_ITEMS with selected.ID.
                    player.money -= price;
                    addItem(selected.ID);
                    //SUCCESSFUL BUY TEXT
                    if (mapEngine.Instance.CURRENTMAP == 2)
                    {
                        setandtype(TEXTDB.getText(548), false);
                    }
                    else
                    {
                        setandtype(TEXTDB.getText(549), false);
                    }
                    // The successful-buy message toggles the shop animation without checking
                    // INNKEEPER.
                    StartCoroutine(shopAnimToggle());
                    while (textDisplay == true)
                    {
                        yield return null;
                    }

                }
            }
        }
        //NO, DECLINED TEXT
        else
        {
            if (mapEngine.Instance.CURRENTMAP == 2)
            {
                setandtype(TEXTDB.getText(545), false);
            }
            else
            {
                setandtype(TEXTDB.getText(546), false);
            }
            if (INNKEEPER == false)
            {
                StartCoroutine(shopAnimToggle());
            }
            while (textDisplay == true)
            {
                yield return null;
            }
        }
        menuOption = savedMenuOption;
        SHOPACTIVE = false;
    }

    /// <summary>
    /// Ignored while another shop coroutine holds SHOPACTIVE.
    /// </summary>
    public void sellItem(int selected)
    {
        if (SHOPACTIVE == true)
        {
            return;
        }
        StartCoroutine(SellItem(selected));
    }

    /// <summary>
    /// Offers to sell the item at bag index selected for a third of its price and, on yes, pays out
    /// and removes it.
    /// </summary>
    private IEnumerator SellItem(int selected)
    {
        SHOPACTIVE = true;

        //YES/NO
        if (mapEngine.Instance.CURRENTMAP == 2)
        {
            // Integer division rounds down, so a price of 10 sells for 3 and a price of 2 sells
            // for 0.
            setQuestion(player.getItem(selected).getName() + " " + TEXTDB.getText(538) + " " + player.getItem(selected).price / 3 + TEXTDB.getText(539));
        }
        else
        {
            setQuestion(TEXTDB.getText(550) + " " + player.getItem(selected).price / 3 + TEXTDB.getText(542));
        }
        if (INNKEEPER == false)
        {
            StartCoroutine(shopAnimToggle());
        }
        yield return new WaitForSeconds(1.0f);
        while (ANSWER == -1)
        {
            yield return null;
        }

        //YES
        if (ANSWER == 0)
        {
            // The payout must be read before removeItem, because after removal the index selected
            // no longer points at the sold item.
            player.money += player.getItem(selected).price / 3;
            player.removeItem(selected);
            // After a sale, the selection and menu option are reset, which sets menuOption to 1.
            battleEngine.Instance.textureMNG.SelectX = 0;
            menuOption = 1;
        }
        //NO
        else
        {
            // A declined sale ends here with its own message. Only on map 2 does it also move
            // menuOption back to 0.
            if (mapEngine.Instance.CURRENTMAP == 2)
            {
                setandtype(TEXTDB.getText(545), false);
                menuOption = 0;
            }
            else
            {
                setandtype(TEXTDB.getText(546), false);
            }
            if (INNKEEPER == false)
            {
                StartCoroutine(shopAnimToggle());
            }
            while (textDisplay == true)
            {
                yield return null;
            }
            SHOPACTIVE = false;
            yield break;
        }

        // A sale on map 2 replies with the same text ID (545) as a declined sale elsewhere. Other
        // maps use 551.
        if (mapEngine.Instance.CURRENTMAP == 2)
        {
            setandtype(TEXTDB.getText(545), false);
        }
        else
        {
            setandtype(TEXTDB.getText(551), false);
        }
        if (INNKEEPER == false)
        {
            StartCoroutine(shopAnimToggle());
        }
        while (textDisplay == true)
        {
            yield return null;
        }
        SHOPACTIVE = false;
    }

    /// <summary>
    /// Ignored while SMITHACTIVE is set, which includes while a forge is running.
    /// </summary>
    public void exitSmith()
    {
        if (SMITHACTIVE == true)
        {
            return;
        }
        StartCoroutine(ExitSmith());
    }

    /// <summary>
    /// Shows the farewell text, fades out, removes the background with destroyBG(0), faces the
    /// player in direction 2 and returns to MAP state. SMITHACTIVE is held until the fade-in ends.
    /// </summary>
    private IEnumerator ExitSmith()
    {
        SMITHACTIVE = true;
        setandtype(TEXTDB.getText(552), false);
        StartCoroutine(shopAnimToggle());
        while (textDisplay == true)
        {
            yield return null;
        }
        // The background is destroyed only after this one-second fade to black has run.
        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 1.0f));
        yield return new WaitForSeconds(1.0f);

        mapEngine.Instance.destroyBG(0);
        player.setDirection(2);
        player.abletoMove = false;
        gameState = GAMESTATE.MAP;
        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 1.0f));
        yield return new WaitForSeconds(1.0f);
        SMITHACTIVE = false;
        player.abletoMove = true;
    }

    public void exitShop()
    {
        if (SHOPACTIVE == true)
        {
            return;
        }
        StartCoroutine(ExitShop());
    }

    /// <summary>
    /// Follows the same exit sequence as ExitSmith under SHOPACTIVE. On map 2 the farewell text
    /// includes the name of the first team member.
    /// </summary>
    private IEnumerator ExitShop()
    {
        SHOPACTIVE = true;
        if (mapEngine.Instance.CURRENTMAP == 2)
        {
            setandtype(TEXTDB.getText(553) + " " + Instance.player.team[0].name + ".", false);
        }
        else
        {
            setandtype(TEXTDB.getText(552), false);
        }
        StartCoroutine(shopAnimToggle());
        while (textDisplay == true)
        {
            yield return null;
        }
        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(true, 1.0f));
        yield return new WaitForSeconds(1.0f);

        mapEngine.Instance.destroyBG(0);
        player.setDirection(2);
        player.abletoMove = false;
        gameState = GAMESTATE.MAP;
        StartCoroutine(battleEngine.Instance.textureMNG.screenFade(false, 1.0f));
        yield return new WaitForSeconds(1.0f);
        SHOPACTIVE = false;
        player.abletoMove = true;
    }

    /// <summary>
    /// Slots outside 0 to 3 leave filteredEquipBag as it was.
    /// </summary>
    public void filterGearBag(int slot)
    {
        // Each call builds a new list with ToList, so filteredEquipBag does not follow later
        // changes to the weapon bag until it is filtered again. Slots 0 to 3 select BODY, PRIMARY,
        // SECONDARY and BOOTS.
        switch (slot)
        {
            case 0:
                filteredEquipBag = player.getWeaponBag().Where(x => x.type == weaponType.BODY).ToList();
                break;

            case 1:
                filteredEquipBag = player.getWeaponBag().Where(x => x.type == weaponType.PRIMARY).ToList();
                break;

            case 2:
                filteredEquipBag = player.getWeaponBag().Where(x => x.type == weaponType.SECONDARY).ToList();
                break;

            case 3:
                filteredEquipBag = player.getWeaponBag().Where(x => x.type == weaponType.BOOTS).ToList();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Returns true if the player holds at least one item with this ID. KEY_ITEM IDs are searched
    /// in getKeyItems, and every other type is searched in getItemBag.
    /// </summary>
    public bool checkItem(int ID)
    {
        bool isKeyItem = false;
        if (ALL_ITEMS[ID].type == itemType.KEY_ITEM)
        {
            isKeyItem = true;
        }
        else
        {
            isKeyItem = false;
        }
        if (isKeyItem == true)
        {
            foreach (Item keyItem in player.getKeyItems())
            {
                if (keyItem.ID == ID)
                {
                    return true;
                }
            }
        }
        else
        {
            foreach (Item item in player.getItemBag())
            {
                if (item.ID == ID)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Sends the ALL_ITEMS entry to the bag for its type: KEY_ITEM to the key bag, CRAFTING to the
    /// craft bag, and everything else to the item bag.
    /// </summary>
    public void addItem(int ID)
    {
        Item item = ALL_ITEMS[ID];
        if (item.type == itemType.KEY_ITEM)
        {
            player.addKey(ALL_ITEMS[ID]);
        }
        else if (item.type == itemType.CRAFTING)
        {
            player.addCraft(ALL_ITEMS[ID]);
        }
        else
        {
            player.addItem(ALL_ITEMS[ID]);
        }
    }

    public void addGear(int ID)
    {
        player.getWeaponBag().Add(Weapon.Clone(ALL_WEAPONS[ID]));
    }
    
    /// <summary>
    /// withLevel is applied to the ALL_WEAPONS entry, and its result is passed through Weapon.Clone
    /// before being added to the bag.
    /// </summary>
    public void addGearWithLevel(int ID, int level)
    {
        player.getWeaponBag().Add(Weapon.Clone(ALL_WEAPONS[ID].withLevel(level)));
    }

    /// <summary>
    /// Removes only the first bag entry whose ID matches, so one copy goes per call. IDs that are
    /// not found leave every bag unchanged.
    /// </summary>
    public void removeItem(int id)
    {
        if (ALL_ITEMS[id].type == itemType.ITEM)
        {
            int count = player.getItemCount();
            for (int i = 0; i < count; i++)
            {
                if (player.getItem(i).ID == ALL_ITEMS[id].ID)
                {
                    player.removeItem(i);
                    return;
                }
            }
        }
        else if (ALL_ITEMS[id].type == itemType.CRAFTING)
        {
            int count = player.getCraftCount();
            for (int i = 0; i < count; i++)
            {
                if (player.getCraft(i).ID == ALL_ITEMS[id].ID)
                {
                    player.removeCraft(i);
                    return;
                }
            }
        }
        else
        {
            // While USEITEM is set, key items are never removed by this method.
            if (USEITEM == true)
            {
                return;
            }
            int count = player.getKeyCount();
            for (int i = 0; i < count; i++)
            {
                if (player.getKeyItems()[i].ID == ALL_ITEMS[id].ID)
                {
                    player.removeKey(i);
                    // Logs the index of the key item that was removed.
                    print(i);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Compares only the hard status of the first team member.
    /// </summary>
    public bool checkStatus(status condition)
    {
        if (player.team[0].hardStatus != condition)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Checks only the first team member, by exact equality of HP and MAX HP.
    /// </summary>
    public bool fullHealth()
    {
        if (player.team[0].stats["HP"] == player.team[0].stats["MAX HP"])
        {
            return true;
        }
        return false;
    }

    public bool fullMP()
    {
        if (player.team[0].stats["MP"] == player.team[0].stats["MAX MP"])
        {
            return true;
        }
        return false;
    }

    public void cureStatus()
    {
        player.team[0].hardStatus = status.NONE;
    }

    /// <summary>
    /// Heals the first team member by amount without going past MAX HP.
    /// </summary>
    public void healAmount(int amount)
    {
        if (fullHealth() == true)
        {
            return;
        }
        // Example: MAX HP 50, HP 45 and amount 10 give a gap of 5, which is at most 10, so HP is
        // set to 50 instead of 55.
        if (player.team[0].stats["MAX HP"] - player.team[0].stats["HP"] <= amount)
        {
            player.team[0].stats["HP"] = player.team[0].stats["MAX HP"];
        }
        else
        {
            player.team[0].stats["HP"] += amount;
        }
    }

    /// <summary>
    /// Works the same way as healAmount, using MP and MAX MP.
    /// </summary>
    public void restoreMP(int amount)
    {
        if (fullMP() == true)
        {
            return;
        }
        if (player.team[0].stats["MAX MP"] - player.team[0].stats["MP"] <= amount)
        {
            player.team[0].stats["MP"] = player.team[0].stats["MAX MP"];
        }
        else
        {
            player.team[0].stats["MP"] += amount;
        }
    }

    /// <summary>
    /// Clamps at zero. For example, MP 3 minus 5 gives -2, which is stored as 0.
    /// </summary>
    public void removeMP(int amount)
    {
        player.team[0].stats["MP"] -= amount;
        if (player.team[0].stats["MP"] < 0)
        {
            player.team[0].stats["MP"] = 0;
        }
    }

    /// <summary>
    /// Same clamp as removeMP, applied to the monster that is passed in rather than to the team
    /// leader.
    /// </summary>
    public void removeMonsterMP(monster indv, int amount)
    {
        indv.stats["MP"] -= amount;
        if (indv.stats["MP"] < 0)
        {
            indv.stats["MP"] = 0;
        }
    }

    /// <summary>
    /// Fully restores every team member: all soft statuses, hard status, HP and MP.
    /// </summary>
    public void healAll()
    {
        foreach (monster indv in player.team)
        {
            // Looping over a copied key list lets the loop assign values without enumerating the
            // collection it is changing. HEALBLOCK is set to 1, and every other soft status is set
            // to 0.
            foreach (sftStatus key in indv.softStatus.Keys.ToList<sftStatus>())
            {
                if (key == sftStatus.HEALBLOCK)
                {
                    indv.softStatus[key] = 1;
                }
                else
                {
                    indv.softStatus[key] = 0;
                }
            }
            indv.hardStatus = status.NONE;
            indv.stats["HP"] = indv.stats["MAX HP"];
            indv.stats["MP"] = indv.stats["MAX MP"];
        }
    }

    /// <summary>
    /// The QUITPROMPT guard sits inside the coroutine, so every call starts one, and the extra ones
    /// end at once.
    /// </summary>
    public void quitPrompt()
    {
        StartCoroutine(QuitPrompt());
    }

    private IEnumerator QuitPrompt()
    {
        if (QUITPROMPT == true)
        {
            yield break;
        }
        QUITPROMPT = true;
        // SelectZ keeps the current menuOption so it can be restored when the map-state prompt
        // ends.
        battleEngine.Instance.textureMNG.SelectZ = menuOption;
        //MAP
        if (gameState == GAMESTATE.MAP)
        {
            player.abletoMove = false;
            setQuestion(TEXTDB.getText(411));
            // Movement is turned back on only once the yes/no box is showing. Waiting for
            // ynDisplay also makes sure the prompt exists before ANSWER is polled.
            while (ynDisplay == false)
            {
                yield return null;
            }
            player.abletoMove = true;
            //WAIT FOR SELECTION
            while (ANSWER == -1)
            {
                yield return null;
            }
            //CHECK FOR YES
            if (ANSWER == 0)
            {
                // On yes in map state, the active scene is reloaded by its build index.
                SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
            }
            else
            {
                menuOption = 0;
            }
            battleEngine.Instance.textureMNG.SelectX = 0;
        }
        //QUIT TO DESKTOP
        else
        {
            player.abletoMove = false;
            setQuestion(TEXTDB.getText(412));
            while (ynDisplay == false)
            {
                yield return null;
            }
            player.abletoMove = true;
            //WAIT FOR SELECTION
            while (ANSWER == -1)
            {
                yield return null;
            }
            //CHECK FOR YES
            if (ANSWER == 0)
            {
                // Outside map state, yes closes the application. Application.Quit has no effect
                // when running inside the Unity editor.
                Application.Quit();
            }
            else
            {
                menuOption = 0;
            }
            battleEngine.Instance.textureMNG.SelectX = 0;
            QUITPROMPT = false;
            yield break;
        }

        // Restores the menu option saved in SelectZ. Only the map-state path reaches this, because
        // the other path ends earlier.
        menuOption = battleEngine.Instance.textureMNG.SelectZ;
        QUITPROMPT = false;
    }

    public void pendantOn()
    {
        StartCoroutine(PendantOn());
    }

    /// <summary>
    /// Turns on the pendant animator on child 1 of the player and plays sound effect 6. After a
    /// quarter second, stopEffect is called.
    /// </summary>
    private IEnumerator PendantOn()
    {
        player.transform.GetChild(1).GetComponent<Animator>().SetBool("pendantOn", true);
        SoundEngine.Instance.playEffect(6);
        yield return new WaitForSeconds(0.25f);
        SoundEngine.Instance.stopEffect();
    }

    public void pendantOff()
    {
        player.transform.GetChild(1).GetComponent<Animator>().SetBool("pendantOn", false);
    }

    /// <summary>
    /// Child 0 is scaled up to full size and its animator's "on" flag is set, along with sound
    /// effect 3.
    /// </summary>
    private void lanternOn()
    {
        player.transform.GetChild(0).localScale = new Vector3(1.0f, 1.0f, 1.0f);
        player.transform.GetChild(0).GetComponent<Animator>().SetBool("on", true);
        SoundEngine.Instance.playEffect(3);
    }

    /// <summary>
    /// Reverses lanternOn by scaling child 0 back to half size in x and y and clearing "on". No
    /// sound is played.
    /// </summary>
    private void lanternOff()
    {
        player.transform.GetChild(0).localScale = new Vector3(0.5f, 0.5f, 1.0f);
        player.transform.GetChild(0).GetComponent<Animator>().SetBool("on", false);
    }
}
