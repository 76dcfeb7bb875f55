/*
 * Receives an IOrderSubject through a write-only property.
 */
using System;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase.Interfaces
{
    public interface IObserver
    {
        IOrderSubject OrderSubject { set; }
    }
}
