// Client functions of the navigation menu (SyleToNav): Page(id) opens the page of the item "Folder_Name",
// Nav(x, id) opens or closes the group "id". NavAppPath is written by the menu.
function Page(id)
{
	var i = id.indexOf('_');
	location.href = NavAppPath + '/' + id.substring(0, i) + '/' + id.substring(i + 1) + '.aspx';
}
function Nav(x, id)
{
	var group = document.getElementById('nv_' + id);
	if(group != null)
	{
		group.style.display = (group.style.display == 'none') ? '' : 'none';
	}
}
