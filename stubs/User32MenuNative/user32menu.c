/* Stand-in for the two window menu calls of Windows' user32.dll that the convert wizard (121) makes, which Mono does
   not have: GetSystemMenu and AppendMenu. A window's menu is a list of its items kept here (X11 windows have no window
   menu of the program's own to add them to): GetSystemMenu hands out the window's menu, AppendMenu adds an item to it.
   Built as libuser32menu.so; 121's Garletor.MultiTerm.Convert.dll.config maps "user32.dll" to it. */
#include <stdlib.h>
#include <string.h>

#define MAX_MENUS 64

struct menu_item
{
    unsigned int flags;
    unsigned int id;
    char *text;
};

struct menu
{
    void *window;
    struct menu_item *items;
    int count;
};

static struct menu menus[MAX_MENUS];

/* The window's menu, made when it is first asked for; bRevert gives the menu back with none of the added items. */
void *GetSystemMenu(void *hWnd, int bRevert)
{
    int i;
    for (i = 0; i < MAX_MENUS && menus[i].window != 0; i++)
    {
        if (menus[i].window == hWnd)
        {
            if (bRevert)
            {
                menus[i].count = 0;
            }
            return &menus[i];
        }
    }
    if (hWnd == 0 || i == MAX_MENUS)
        return 0;
    menus[i].window = hWnd;
    return &menus[i];
}

/* Adds the item (its flags, command id and text) to the end of the menu; fails (0) for a handle that is no menu. */
int AppendMenu(void *hMenu, unsigned int uFlags, unsigned int uIDNewItem, const char *lpNewItem)
{
    struct menu *menu = (struct menu *)hMenu;
    struct menu_item *items;
    if (menu < menus || menu >= menus + MAX_MENUS || menu->window == 0)
        return 0;
    items = realloc(menu->items, sizeof(struct menu_item) * (menu->count + 1));
    if (items == 0)
        return 0;
    menu->items = items;
    items[menu->count].flags = uFlags;
    items[menu->count].id = uIDNewItem;
    items[menu->count].text = lpNewItem == 0 ? 0 : strdup(lpNewItem);
    menu->count++;
    return 1;
}
