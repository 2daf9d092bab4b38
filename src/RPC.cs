/*
 * Lists request codes with explicit values: 101 login, 201 score upload, 301 world rankings.
 */
using System;
using UnityEngine;

[Serializable]
public enum RPC {
    /*------------------------------------------------GENERAL-------------------------------------------------*/
    Login = 101,

    UploadMaxScore = 201,
    WorldRankings = 301,


}
