/*
 * Written for the build: the pages' calls to the controllers' JSON actions and the grids they feed
 * (the Kendo UI client is not here). A grid reads its rows from an action that binds a Kendo
 * DataSourceRequest: it posts page, pageSize, sort ("Field-asc") and filter ("Field~contains~'text'")
 * as the Kendo grid does, and shows the answer's Total and Data.
 */
var pt = {
    encode: function (data) {
        var parts = [];
        for (var key in data)
            if (data[key] !== undefined && data[key] !== null)
                parts.push(encodeURIComponent(key) + "=" + encodeURIComponent(data[key]));
        return parts.join("&");
    },

    call: function (method, url, data, done) {
        var xhr = new XMLHttpRequest();
        var query = pt.encode(data || {});
        xhr.open(method, method == "GET" && query ? url + "?" + query : url);
        xhr.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
        xhr.onload = function () {
            if (done) done(xhr.status == 200 && xhr.responseText ? JSON.parse(xhr.responseText) : null, xhr);
        };
        xhr.send(method == "GET" ? null : query);
    },

    get: function (url, data, done) { pt.call("GET", url, data, done); },
    post: function (url, data, done) { pt.call("POST", url, data, done); },

    text: function (value) {
        var span = document.createElement("span");
        span.textContent = value === null || value === undefined ? "" : value;
        return span.innerHTML;
    },

    // columns: [{ field, title, link: function (row) { return url; } }]
    table: function (element, columns, rows, head) {
        var html = "<table><tr>";
        columns.forEach(function (c) { html += "<th>" + (head ? head(c) : pt.text(c.title || c.field)) + "</th>"; });
        html += "</tr>";
        (rows || []).forEach(function (row) {
            html += "<tr>";
            columns.forEach(function (c) {
                var value = pt.text(row[c.field]);
                html += "<td>" + (c.link ? "<a href=\"" + c.link(row) + "\">" + value + "</a>" : value) + "</td>";
            });
            html += "</tr>";
        });
        document.getElementById(element).innerHTML = html + "</table>";
    },

    // options: { url, data, columns, pageSize }
    grid: function (element, options) {
        var state = { page: 1, sort: "", filters: {} };
        var box = document.getElementById(element);
        box.innerHTML = "<div class=\"grid-filter\"></div><div class=\"grid-rows\" id=\"" + element + "-rows\"></div>" +
            "<div class=\"grid-pager\"><button type=\"button\">&lt;</button> <span></span> <button type=\"button\">&gt;</button></div>";
        var filter = box.querySelector(".grid-filter");
        options.columns.forEach(function (c) {
            var input = document.createElement("input");
            input.placeholder = c.title || c.field;
            input.onchange = function () { state.filters[c.field] = input.value; state.page = 1; read(); };
            filter.appendChild(input);
        });
        var buttons = box.querySelectorAll(".grid-pager button");
        buttons[0].onclick = function () { if (state.page > 1) { state.page--; read(); } };
        buttons[1].onclick = function () { if (state.page < state.pages) { state.page++; read(); } };
        box.sortBy = function (field) {
            state.sort = state.sort == field + "-asc" ? field + "-desc" : field + "-asc";
            read();
        };

        function read() {
            var data = {}, filters = [];
            for (var key in options.data || {}) data[key] = options.data[key];
            for (var field in state.filters)
                if (state.filters[field])
                    filters.push(field + "~contains~'" + state.filters[field].replace(/'/g, "''") + "'");
            data.page = state.page;
            data.pageSize = options.pageSize || 10;
            data.sort = state.sort;
            data.filter = filters.join("~and~");
            pt.post(options.url, data, function (result) {
                var rows = ((result && result.Data) || []).filter(function (row) { return Object.keys(row).length > 0; });
                state.pages = Math.max(1, Math.ceil(((result && result.Total) || 0) / data.pageSize));
                pt.table(element + "-rows", options.columns, rows, function (c) {
                    return "<a href=\"#\" onclick=\"document.getElementById('" + element + "').sortBy('" + c.field + "'); return false;\">" +
                        pt.text(c.title || c.field) + "</a>";
                });
                box.querySelector(".grid-pager span").textContent = "page " + state.page + " of " + state.pages + " (" + ((result && result.Total) || 0) + " rows)";
            });
        }
        read();
    }
};
