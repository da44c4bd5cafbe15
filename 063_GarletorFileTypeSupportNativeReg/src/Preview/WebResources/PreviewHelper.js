// Highlights the segment the editor is on: the page's InternalPreviewControl calls
// garletor_setActiveHighlight with the id of the segment's span ("garletor_span_<paragraph>_<segment>").
var garletor_activeHighlightId = null;

function garletor_setActiveHighlight(id) {
    if (garletor_activeHighlightId) {
        var previous = document.getElementById(garletor_activeHighlightId);
        if (previous) {
            previous.className = "";
        }
    }
    garletor_activeHighlightId = id;
    var element = id ? document.getElementById(id) : null;
    if (element) {
        element.className = "garletor_active";
    }
}
