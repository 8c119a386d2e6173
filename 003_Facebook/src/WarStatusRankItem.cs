/*
 * Holds the four labels that WarStatusList fills for each rank row.
 */
using UnityEngine;using System.Collections;

public class WarStatusRankItem : MonoBehaviour
{
    public UILabel number;
    public UILabel name;
    public UILabel stars;
    public UILabel lefttimes;
}
