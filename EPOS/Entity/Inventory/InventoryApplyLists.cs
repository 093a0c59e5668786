namespace EPOS.Entity.Inventory
{
    /// <summary>
    /// 盘点申请(inventory.apply.lists)
    /// </summary>
    public class InventoryApplyLists
    {
    }
}
