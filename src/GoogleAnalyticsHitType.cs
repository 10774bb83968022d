/*
 * Lists the kinds of Google Analytics hit, from page view through timing.
 */
using UnityEngine;

public enum GoogleAnalyticsHitType
{
    PAGEVIEW,
    APPVIEW,
    EVENT,
    TRANSACTION,
    ITEM,
    SOCIAL,
    EXCEPTION,
    TIMING
};
