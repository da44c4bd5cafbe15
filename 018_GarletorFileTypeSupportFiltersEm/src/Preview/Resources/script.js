// Highlights the segment the editor is on: the preview control calls garletor_setActiveHighlight with a
// segment id; every sig element of that segment (a segment split by markup has several) is marked.
var garletor_activeHighlightId = null;

function garletor_setHighlight(id, className) {
    var elements = document.getElementsByTagName("sig");
    for (var i = 0; i < elements.length; i++) {
        if (elements[i].getAttribute("data-segment-id") === id) {
            elements[i].className = className;
        }
    }
}

function garletor_setActiveHighlight(id) {
    if (garletor_activeHighlightId) {
        garletor_setHighlight(garletor_activeHighlightId, "");
    }
    garletor_activeHighlightId = id;
    if (id) {
        garletor_setHighlight(id, "garletor_active");
    }
}
