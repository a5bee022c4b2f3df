/*
 * Carries one DateTime value in a public field and nothing else.
 */
using System;

public class RefreshDateEvent
{
    public DateTime dateTime;
}
