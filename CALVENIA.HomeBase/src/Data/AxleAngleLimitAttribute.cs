/*
 * Defines an empty attribute class that carries no data of its own.
 */
using System;

namespace CALVENIA.HomeBase.Data
{
	public class AxleAngleLimitAttribute : Attribute
	{
	}
}
