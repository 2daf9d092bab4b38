namespace JalveTia.Pool
{
    /// <summary>
    /// A unit kept by a Pool_UnitList.
    /// </summary>
    public interface Pool_Unit
    {
        Pool_UnitState state();

        void setParentList(object parentList);

        void restore();
    }

    /// <summary>
    /// Whether a unit waits in the pool or is in use.
    /// </summary>
    public enum Pool_Type
    {
        Idle,
        Work,
    }
}
