namespace rental
{
    /// <summary>
    /// Values for FlatExpense.exp_grp_auto_id that name no AccountGroup row. Unknown is the
    /// column's default of -1, used for maintenance costs that belong to no account group.
    /// </summary>
    public enum ExpenseGroup
    {
        Unknown = -1
    }
}
