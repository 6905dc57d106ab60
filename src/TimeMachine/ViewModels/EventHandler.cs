/*
 * Single-argument event delegate; inside TimeMachine.ViewModels its name takes precedence over
 * System.EventHandler.
 */
using System;

namespace TimeMachine.ViewModels
{
    public delegate void EventHandler(Object obj);
}
