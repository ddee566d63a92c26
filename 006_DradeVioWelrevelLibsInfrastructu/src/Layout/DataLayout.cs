/*
 * Declares a static class with no members, so it holds no state or behaviour.
 */
using System.Numerics;
using Newtonsoft.Json;
using Prism.Mvvm;

using DradeVio.Welrevel.Libs.Infrastructure.DTO;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;

namespace DradeVio.Welrevel.Libs.Infrastructure.Layout
{
	public static class DataLayout
	{
	}
}
