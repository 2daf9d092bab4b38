/*
 * Lists gift entry points, numbered zero to three in declaration order.
 */
using UnityEngine;

public enum GiftNode
{
    //大厅进来
    GiftNode_Main,
    //体力不足
    GiftNode_LackEnergy,
    //游戏内体力不足
    mGiftNode_GameTiLiNo,
    mGiftNode_Exit

};
