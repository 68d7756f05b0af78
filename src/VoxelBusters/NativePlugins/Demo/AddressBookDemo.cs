/*
 * Declares fields for the address book demo: a row height of 150, column width, a 50-contact
 * render cap, contacts, pictures and a scroll view.
 */
using UnityEngine;
using VoxelBusters.Utility;

namespace VoxelBusters.NativePlugins.Demo
{
	public class AddressBookDemo : NPDisabledFeatureDemo
	{
		#region Private fields

		private 	float   		m_eachRowHeight 			= 150;
		private	float					m_eachColumnWidth;
		private	int						m_maxContactsToRender		= 50;

		private	AddressBookContact[]	m_contactsInfo;
		private	Texture[]				m_contactPictures;
		private	GUIScrollView			m_contactsScrollView;
		#endregion
	}
}
