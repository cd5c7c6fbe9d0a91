/*
 * Records the table indices of the bait, line, hook, bob and chemi items used for a cast.
 */
using UnityEngine;

public class UsedEquipmentOnBob
{
    public uint baitItemTableIndex;
    public uint lineItemTableIndex;
    public uint hookItemTableIndex;
    public uint bobItemTableIndex;
    public uint chemiItemTableIndex;

    /// <summary>
    /// A null item set changes nothing, and each null slot keeps its previous index, zero on a new
    /// object, so reusing one instance can keep indices from an earlier cast.
    /// </summary>
    public void CopyFrom(ItemSetUsedForCasting itemset)
    {
        if (null == itemset)
        {
            return;
        }

        if (null != itemset.bait)
        {
            baitItemTableIndex = itemset.bait.TableIndex;
        }

        if (null != itemset.bob)
        {
            bobItemTableIndex = itemset.bob.TableIndex;
        }

        if (null != itemset.chemi)
        {
            chemiItemTableIndex = itemset.chemi.TableIndex;
        }

        if (null != itemset.hook)
        {
            hookItemTableIndex = itemset.hook.TableIndex;
        }

        if (null != itemset.line)
        {
            lineItemTableIndex = itemset.line.TableIndex;
        }
    }
}
