namespace ProjectParameter
{
    /// <summary> What a finished puzzle does (overEvent, overEvent_l1). </summary>
    public enum callType
    {
        Talk,
    }
}
