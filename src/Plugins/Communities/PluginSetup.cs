/*
 * Tells the host which view model opens a given URL; community collection URLs map to
 * CommunityCollectionViewModel.
 */
using System;
using System.Text.RegularExpressions;
using Plugins.Communities.ViewModels;

namespace Plugins.Communities
{
	public class PluginSetup : Shared.Core.Models.IPluginSetup
	{
		public bool CanHandleUrl(string url, out Type viewModelType)
		{
			viewModelType = null;

			// Matches https URLs on either of two host patterns, with one path segment followed by
			// /api/communities/collections/ and at least one more character.
			if (Regex.IsMatch(url, @"^https:\/\/((hub\.example)|([\w-]+\.github\.io))\/[\w-]+\/api\/communities\/collections\/.+"))
			{
				viewModelType = typeof(CommunityCollectionViewModel);
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
