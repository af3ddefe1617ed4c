/*
 * Stand-in for the Adobe applications that solteNex drives through a generated script (Illustrator,
 * Photoshop, AfterFX, XD, InDesign) and for Windows Script Host (wscript.exe), which starts InDesign's
 * script; the applications themselves are host programs that are not rebuilt here (see README). Run it
 * as a copy of node named like the application, with NODE_OPTIONS="--require <this file>": started with
 * a script file (`Illustrator x.jsx`, `AfterFX -r x.jsx`) it runs the script against the document kept
 * in <application>.json beside the executable, saves the document once the script's promises are done
 * and exits; started without one it stays running, as the open application that the managers look up
 * by process name. Named wscript.exe and started with a VBScript, it runs the lines that InDesign's
 * script job writes.
 */
'use strict';
const fs = require('fs');
const path = require('path');
const vm = require('vm');

const appName = path.basename(process.execPath);
if (['Illustrator', 'Photoshop', 'AfterFX', 'XD', 'InDesign'].includes(appName)) {
    const script = process.argv.slice(1).concat(process.execArgv).find(arg => /\.jsx$/i.test(arg));
    if (!script) {
        setInterval(() => {}, 1 << 30);
    } else {
        runScript(appName, script);
    }
} else if (appName === 'wscript.exe') {
    runVbScript(process.argv[1]);
}

/** Runs the script as the application against <application>.json beside the executable, saves it and exits. */
function runScript(name, script) {
    const documentFile = path.join(path.dirname(process.execPath), name + '.json');
    const state = JSON.parse(fs.readFileSync(documentFile, 'utf8'));
    vm.runInNewContext(fs.readFileSync(script, 'utf8'), globalsFor(name, state, script), { filename: script, microtaskMode: 'afterEvaluate' });
    fs.writeFileSync(documentFile, JSON.stringify(state, null, 2));
    process.exit(0);
}

/** Windows Script Host, for the lines that InDesign's script job writes: CreateObject, a string, DoScript. */
function runVbScript(file) {
    const values = {};
    for (const line of fs.readFileSync(file, 'utf8').replace(/^\uFEFF/, '').split(/\r?\n/)) {
        let m;
        if ((m = /^Set (\w+) = CreateObject\("InDesign\.Application[\w.]*"\)$/.exec(line))) values[m[1]] = 'InDesign';
        else if ((m = /^(\w+) = "(.*)"$/.exec(line))) values[m[1]] = m[2].replace(/""/g, '"');
        else if ((m = /^(\w+)\.DoScript (\w+), 1246973031$/.exec(line))) runScript(values[m[1]], values[m[2]]);
    }
    process.exit(0);
}

/** ExtendScript's File: enough to replace a text file. */
function File(name) {
    const lines = [];
    return {
        encoding: 'UTF8',
        get exists() { return fs.existsSync(name); },
        remove() { fs.unlinkSync(name); return true; },
        open() { return true; },
        writeln(text) { lines.push(String(text)); },
        close() { fs.writeFileSync(name, lines.map(line => line + '\n').join(''), 'utf8'); return true; }
    };
}

function globalsFor(name, state, script) {
    if (name === 'XD') {
        const selection = {
            get items() { return state.items.filter(item => item.selected); },
            set items(items) { state.items.forEach(item => { item.selected = items.includes(item); }); }
        };
        const dataFolder = { getEntry: entryName => ({ read: () => fs.readFileSync(path.join(path.dirname(script), entryName), 'utf8') }) };
        const modules = { scenegraph: { selection }, uxp: { storage: { localFileSystem: { getDataFolder: () => dataFolder } } } };
        return { require: moduleName => modules[moduleName] };
    }
    if (name === 'InDesign') {
        const selection = state.selection.map(entry => ({ texts: { item: () => ({ set appliedFont(font) { entry.appliedFont = font; } }) } }));
        return { app: { documents: state.documents, selection } };
    }
    if (name === 'Illustrator') {
        return {
            File,
            app: {
                documents: state.documents,
                activeDocument: illustratorDocument(state.documents[0]),
                textFonts: {
                    getByName(fontName) {
                        const font = state.textFonts.find(f => f.name === fontName);
                        if (!font) throw new Error('No such element');
                        return font;
                    }
                }
            }
        };
    }
    if (name === 'Photoshop') {
        return {
            File,
            LayerKind: { TEXT: 'TEXT', NORMAL: 'NORMAL' },
            app: {
                documents: state.documents,
                activeDocument: state.documents[0] &&
                    Object.assign({}, state.documents[0], { activeLayer: state.documents[0].layers[state.documents[0].activeLayer] })
            }
        };
    }
    class CompItem {
        constructor(item) {
            this.selectedLayers = item.layers.filter(layer => layer.selected).map(layer => ({
                property: () => ({
                    property: () => ({
                        value: Object.assign({}, layer.text),
                        setValue(textDocument) { layer.text = Object.assign({}, textDocument); }
                    })
                })
            }));
        }
    }
    const item = state.project.activeItem;
    return { File, CompItem, app: { project: { activeItem: item && item.typename === 'CompItem' ? new CompItem(item) : item } } };
}

/** Illustrator's text frames: textSelection is the selected part of a frame, as one text range. */
function illustratorDocument(document) {
    if (!document) return null;
    return {
        textFrames: document.textFrames.map(frame => ({
            get textSelection() {
                if (!frame.selection) return [];
                return [{
                    contents: frame.selection,
                    set textFont(font) { frame.font = font.name; }
                }];
            }
        }))
    };
}
