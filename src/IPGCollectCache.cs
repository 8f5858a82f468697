/*
 * Caches request data per opcode and tick value, then hands the cached data to a caller-supplied
 * submit action.
 */
using System;

public interface IPGCollectCache
{
    void CacheRequest(PG_COLLECT_OPC _opc, long _ticks, string _cachedDataStr);

    void ClearRequest(PG_COLLECT_OPC _opc, long _ticks);

    void SummitCachedData(Action<string, Action<string>, Action<string>> _summitLogic);

}
