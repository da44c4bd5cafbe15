// The script of the forms preview: one form (page) shows at a time, a tab control shows the page of its selected
// tab, and selecting a segment brings its form and tab into view.
function showSelectedTab(tabElement, controlKey, tabKey) {
    var tab = tabElement;
    while (tab && tab.getAttribute && tab.getAttribute("onclick") === null) {
        tab = tab.parentNode;
    }
    if (!tab || !tab.parentNode) {
        return;
    }
    var tabs = tab.parentNode.children;
    for (var i = 0; i < tabs.length; i++) {
        tabs[i].classList.remove("selectedTab");
    }
    tab.classList.add("selectedTab");
    var pages = document.querySelectorAll("[data-parent-tab^='" + controlKey + ";']");
    for (var j = 0; j < pages.length; j++) {
        if (pages[j].tagName === "DIV" && pages[j].getAttribute("id")) {
            var selected = pages[j].getAttribute("data-parent-tab") === controlKey + ";" + tabKey;
            pages[j].classList.toggle("selectedTabPage", selected);
        }
    }
}

function showPage(page) {
    var pages = document.body.children;
    for (var i = 0; i < pages.length; i++) {
        pages[i].className = pages[i] === page ? "active-page" : "hidden-page";
    }
}

function showSegment(segmentId) {
    var segment = document.querySelector("[data-segment-id='" + segmentId + "']");
    if (!segment) {
        return false;
    }
    var node = segment;
    while (node && node.parentNode !== document.body) {
        var parentTab = node.getAttribute && node.getAttribute("data-parent-tab");
        if (parentTab && node.tagName === "DIV" && node.getAttribute("id")) {
            var keys = parentTab.split(";");
            var label = document.querySelector("span[data-parent-tab='" + parentTab + "']");
            var tab = label ? label.parentNode : null;
            if (tab) {
                showSelectedTab(tab, keys[0], keys[1]);
            }
        }
        node = node.parentNode;
    }
    if (node) {
        showPage(node);
    }
    segment.scrollIntoView();
    return true;
}
