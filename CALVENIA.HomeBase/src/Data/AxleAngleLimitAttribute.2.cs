/*
 * An empty attribute type that carries no data and only marks what it is applied to.
 */
using System;

namespace CALVENIA.HomeBase.Data
{
    public class AxleAngleLimitAttribute : Attribute
    {
        public AxleAngleLimitAttribute()
        {
        }
    }
}
